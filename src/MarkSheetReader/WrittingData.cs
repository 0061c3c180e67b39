using System.Drawing;

namespace MarkSheetReader
{
    /// <summary>
    /// One sheet's crop of a written answer in FormCheckWritting, with its ink count and judge.
    /// </summary>
    public class WrittingData
    {
        public string Title { get; set; }
        public Rectangle Rect { get; set; }
        public Bitmap Bitmap { get; set; }
        public int Pix { get; set; }
        public CheckWrittingCtrl.enJudge Judge { get; set; }
        public bool Select { get; set; }
    }

    /// <summary>
    /// 等級判定値。CheckWrittingCtrl.enJudge と同じ並び
    /// </summary>
    public enum JudgeEnum
    {
        MARU,
        SANKAKU1,
        SANKAKU2,
        SANKAKU3,
        BATSU,
    }
}
