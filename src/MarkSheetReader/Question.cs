/*
 * Holds one question's settings: title, a Writting flag, a row count, the correct answer, its
 * order number and five score values tied to the grades ◎, three levels of △ and ×. calcJudge
 * turns a score into a JudgeEnum grade by exact match and calcScore turns a grade back into its
 * score. Clone, CopyTo and ToStringArray copy or flatten the same properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MarkSheetReader {
    /// <summary>
    /// 問題のデータクラス
    /// </summary>
    public class Question : ICloneable {

        /// <summary>
        /// コンストラクタ（初期化）
        /// </summary>
        public Question() {
            Clear();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Clear() {
            Title = "";
            Writting = false;
            RowCount = 1;
            Answer = "";
            // The defaults 50 down to 46 are all distinct, so calcJudge and calcScore convert back
            // and forth without loss until the scores are edited.
            ScoreMaru = 50;
            ScoreSankaku1 = 49;
            ScoreSankaku2 = 48;
            ScoreSankaku3 = 47;
            ScoreBatsu = 46;
            Number = 0;
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>複製先オブジェクト（型はObject）</returns>
        public object Clone() {
            // Every property is a string, int or bool, so copying them gives a copy that shares no
            // mutable state with this object.
            return new Question() { Title = this.Title, Writting = this.Writting, RowCount = this.RowCount, Answer = this.Answer,
                                    ScoreMaru = this.ScoreMaru, ScoreSankaku1 = this.ScoreSankaku1, ScoreSankaku2 = this.ScoreSankaku2,
                                    ScoreSankaku3 = this.ScoreSankaku3, ScoreBatsu = this.ScoreBatsu, Number = this.Number };
        }

        /// <summary>
        /// データの文字列配列への変換
        /// </summary>
        /// <returns>設定値（文字列配列）</returns>
        public String[] ToStringArray() {
            List<String> list = new List<String>();
            // The order is Number, Writting, RowCount, Answer, then the five scores from ◎ to ×;
            // Title is not included, so any code that parses this array must use the same order.
            list.Add(Number.ToString()); 
            list.Add(Writting.ToString()); 
            list.Add(RowCount.ToString());
            list.Add(Answer); 
            list.Add(ScoreMaru.ToString()); 
            list.Add(ScoreSankaku1.ToString()); 
            list.Add(ScoreSankaku2.ToString()); 
            list.Add(ScoreSankaku3.ToString()); 
            list.Add(ScoreBatsu.ToString());

            return list.ToArray();
        }

        /// <summary>
        /// データのコピー
        /// </summary>
        /// <param name="other">コピー先</param>
        public void CopyTo(Question other) {
            // Unlike ToStringArray this also copies Title; other must not be null.
            other.Title = this.Title;
            other.Writting = this.Writting;
            other.RowCount = this.RowCount;
            other.Answer = this.Answer;
            other.ScoreMaru = this.ScoreMaru;
            other.ScoreSankaku1 = this.ScoreSankaku1;
            other.ScoreSankaku2 = this.ScoreSankaku2;
            other.ScoreSankaku3 = this.ScoreSankaku3;
            other.ScoreBatsu = this.ScoreBatsu;
            other.Number = this.Number;
        }

        /// <summary>
        /// 等級判定の数値計算
        /// </summary>
        /// <param name="score">スコア</param>
        /// <returns>等級判定値</returns>
        public int calcJudge(int score) {

            // Matching uses equality, not ranges, and the checks run in order, so a score matching
            // none of the five values falls back to MARU and equal values resolve to the earlier
            // grade. With the defaults, 48 gives SANKAKU2 and 30 gives MARU.
            int judge = (int)JudgeEnum.MARU;
            if (score == this.ScoreMaru) {
                judge = (int)JudgeEnum.MARU;
            } else if (score == this.ScoreSankaku1) {
                judge = (int)JudgeEnum.SANKAKU1;
            } else if (score == this.ScoreSankaku2) {
                judge = (int)JudgeEnum.SANKAKU2;
            } else if (score == this.ScoreSankaku3) {
                judge = (int)JudgeEnum.SANKAKU3;
            } else if (score == this.ScoreBatsu) {
                judge = (int)JudgeEnum.BATSU;
            }

            return judge;

        }

        /// <summary>
        /// スコア計算
        /// </summary>
        /// <param name="judge">等級判定値</param>
        /// <returns>得点</returns>
        public int calcScore(int judge) {

            // A judge value outside the five cases keeps this starting value, so unknown grades
            // score as ×; calcScore(calcJudge(s)) gives back s only when s equals one of the five
            // score values.
            int score = this.ScoreBatsu;
            switch (judge) {
                case (int)JudgeEnum.MARU:
                    score = this.ScoreMaru;
                    break;
                case (int)JudgeEnum.SANKAKU1:
                    score = this.ScoreSankaku1;
                    break;
                case (int)JudgeEnum.SANKAKU2:
                    score = this.ScoreSankaku2;
                    break;
                case (int)JudgeEnum.SANKAKU3:
                    score = this.ScoreSankaku3;
                    break;
                case (int)JudgeEnum.BATSU:
                    score = this.ScoreBatsu;
                    break;
                default:
                    break;
            }
            return score;

        }

        /// <summary>
        /// 問題名称
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// 記載ありか、記載なしか
        /// </summary>
        public Boolean Writting { get; set; }

        /// <summary>
        /// 表の行数
        /// </summary>
        public int RowCount { get; set; }

        /// <summary>
        /// 正しい回答
        /// </summary>
        public String Answer { get; set; }

        /// <summary>
        /// ◎の閾値
        /// </summary>
        public int ScoreMaru { get; set; }

        /// <summary>
        /// △の閾値（上）
        /// </summary>
        public int ScoreSankaku1 { get; set; }

        /// <summary>
        /// △の閾値（中）
        /// </summary>
        public int ScoreSankaku2 { get; set; }

        /// <summary>
        /// △の閾値（下）
        /// </summary>
        public int ScoreSankaku3 { get; set; }

        /// <summary>
        /// ×の閾値
        /// </summary>
        public int ScoreBatsu { get; set; }

        /// <summary>
        /// 出題順
        /// </summary>
        public int Number { get; set; }
    }
}
