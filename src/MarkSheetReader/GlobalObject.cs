/*
 * Holds the application-wide shared state as one lazily created instance: the explorer process,
 * folder paths built from DataPath, and the SystemData, Setting and ResultList objects.
 * WriteResult turns the results in ResultList into a Shift_JIS CSV file. The file starts with four
 * header rows that number every answer by section, area, question and running index, followed by
 * one row per result, or one row per pair of consecutive results when a second Setting is given.
 * DataPath has to be assigned before RecipePath or ImagePath give a useful path.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace MarkSheetReader {
    /// <summary>
    /// Singletonな大域的共有オブジェクト
    /// </summary>
    public class GlobalObject {

        /// <summary>
        /// インスタンス
        /// </summary>
        private static GlobalObject _instance;

        /// <summary>
        /// エクスプローラのプロセス
        /// </summary>
        public static Process ExplorerProcess { get; set; }

        /// <summary>
        /// 各種データのパス
        /// </summary>
        public static string DataPath { get; set; }

        /// <summary>
        /// レシピデータのパス
        /// </summary>
        public static string RecipePath {
            get {
                // Joined with a literal backslash, so DataPath is expected without a trailing
                // separator; "C:\data" gives "C:\data\recipe", and a null DataPath gives just
                // "\recipe".
                return DataPath + @"\recipe";
            }
        }

        /// <summary>
        /// 画像データのパス
        /// </summary>
        public static string ImagePath {
            get {
                return DataPath + @"\img";
            }
        }

        /// <summary>
        /// システムのデータ
        /// </summary>
        public SystemData SystemData { get; set; }

        /// <summary>
        /// セットアップ画面の設定値
        /// </summary>
        public Setting Setting { get; set; }

        /// <summary>
        /// 結果表示画面のデータ
        /// </summary>
        public ResultList ResultList { get; set; }

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        private GlobalObject() {
            this.SystemData = new SystemData();
            // This resets the static ExplorerProcess, so a process assigned before the first
            // Instance access is discarded when the instance is created.
            GlobalObject.ExplorerProcess = null;
            this.Setting = new Setting();
            this.ResultList = new ResultList();
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static GlobalObject Instance {
            get {
                // インスタンスが生成されていなければ新しくインスタンスを生成し、それを返す
                if (_instance == null) {
                    // Created on the first read only; every later read returns this same object
                    // and its shared Setting and ResultList.
                    _instance = new GlobalObject();
                }
                // インスタンスが生成されていればそれを返す
                return _instance;
            }
        }

        /// <summary>
        /// 解析結果のCSVファイル出力
        /// </summary>
        /// <param name="filename">ファイル名</param>
        /// <param name="setting">裏面の設定値</param>
        /// <param name="setting2">表面の設定値</param>
        /// <returns>= 0:成功、 < 0:エラー</returns>
		    public int WriteResult(String filename, Setting setting, Setting setting2 = null) {
            int result = 0;
            // The writer is created outside the try, so a failure to open the file escapes as an
            // exception instead of returning -1; false overwrites any existing file.
            StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding("Shift_JIS"));
            try {

				// 先頭の3行は、問題の回答番号で構成されるため、問題数の分だけ作成する
                // 作業ファイルの中身で先頭の項目の作成
                Result res = this.ResultList[0];

                string line1 = ",セクション";

                string line2 = ",エリア";

                string line3 = ",問題";

                string line4 = "ファイル名,通番";
                
                // idx keeps counting across both sides; for example, one section whose parts hold
                // 2 and 1 answers gives rows ",セクション,1,1,1", ",エリア,1,1,2", ",問題,1,2,1" and
                // "ファイル名,通番,1,2,3".
                int idx = 0;
                for (int i = 0; i < res.SectionList.Count; i++) {
                    ResultSection sec = res.SectionList[i];
                    for (int j = 0; j < sec.PartList.Count; j++) {
                        ResultPart part = sec.PartList[j];
                        for (int k = 0; k < part.AnswerList.Count; k++) {
                            line1 += "," + (i + 1).ToString();
                            line2 += "," + (j + 1).ToString();
                            line3 += "," + (k + 1).ToString();
                            line4 += "," + (idx + 1).ToString();
                            idx++;

                        }
                    }
                }

                if (setting2 != null) {
                    // The second side's columns follow the first side's; section, area and
                    // question numbers restart at 1, so only the running-number row keeps them
                    // apart.
                    Result res2 = this.ResultList[1];
                    for (int i = 0; i < res2.SectionList.Count; i++) {
                        ResultSection sec = res2.SectionList[i];
                        for (int j = 0; j < sec.PartList.Count; j++) {
                            ResultPart part = sec.PartList[j];
                            for (int k = 0; k < part.AnswerList.Count; k++) {
                                line1 += "," + (i + 1).ToString();
                                line2 += "," + (j + 1).ToString();
                                line3 += "," + (k + 1).ToString();
                                line4 += "," + (idx + 1).ToString();
                                idx++;

                            }
                        }
                    }
                }

                // Each header row begins with two cells, so its numbers line up with the answer
                // columns that follow the file-name and serial cells of the data rows.
                sw.WriteLine(line1);
                sw.WriteLine(line2);
                sw.WriteLine(line3);
                sw.WriteLine(line4);

                if (setting2 == null) {
                    int no = 0;

                    // One row per raw result: name, a serial number counted from 1, then the
                    // result formatted with setting.
                    foreach (Result res3 in this.ResultList.RawData) {
                        string line = res3.Name + "," + (no + 1).ToString() + "," + res3.ToString(setting);
                        sw.WriteLine(line);
                        no++;
                    }
                } else {
                    // Entries i and i+1 form one sheet, so the serial is i/2+1; for example i = 4
                    // gives row 3, with the two names joined by a space.
                    for (int i = 0; i < this.ResultList.Count; i += 2) {
                        Result res3 = this.ResultList[i];
                        Result res4 = this.ResultList[i + 1];
                        // The two formatted results are appended with no separator between them,
                        // and each side uses its own Setting.
                        String line = res3.Name + " " + res4.Name + "," + (i/2 + 1) + "," + res3.ToString(setting) + res4.ToString(setting2);
                        sw.WriteLine(line);
                    }

                }

            } catch (Exception) {
                // Any exception while writing closes the file and returns -1, so rows written up
                // to that point remain in the file.
                sw.Close();
                return -1;
            }

            sw.Close();
            // result is not changed anywhere above, so a completed write returns 0.
            return result;
        }

    }
}
