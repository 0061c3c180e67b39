using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace MarkSheetReader.Tests
{
    /// <summary>
    /// Draws an A4 answer sheet at 4 px per mm (840 x 1188) in the layout that the program's
    /// searches look for: a column of guide marks at the right (a header mark, then one mark per
    /// question row), a row of column marks at the bottom in two groups (the two parts), and a
    /// box per answer, filled where marked. Recipe() is the setting that 自動認識 finds on it.
    /// </summary>
    public static class Sheet
    {
        public const int Rows = 6;
        private const int GuideLeft = 780, GuideWidth = 8, RowTop = 200, RowPitch = 150, MarkHeight = 16;
        private const int BottomTop = 1100, ColumnWidth = 12;
        public static readonly int[][] Columns = { new[] { 300, 330, 360, 390 }, new[] { 690, 720, 750 } };

        /// <summary>
        /// marks[part][row] is the filled column, or -1; ink is the width in px of the scribble
        /// drawn in row 4 of part 0, the row of the written question in Recipe().
        /// </summary>
        public static Bitmap Draw(int[][] marks, int ink = 0)
        {
            Bitmap bmp = new Bitmap(840, 1188, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, GuideLeft, 40, GuideWidth, 20);
                for (int row = 0; row < Rows; row++)
                {
                    g.FillRectangle(Brushes.Black, GuideLeft, RowY(row), GuideWidth, MarkHeight);
                }
                for (int part = 0; part < Columns.Length; part++)
                {
                    for (int col = 0; col < Columns[part].Length; col++)
                    {
                        int x = Columns[part][col];
                        g.FillRectangle(Brushes.Black, x, BottomTop, ColumnWidth, MarkHeight);
                        for (int row = 0; row < Rows; row++)
                        {
                            Point c = new Point(x + 5, RowY(row) + 7);
                            if (marks[part][row] == col)
                                g.FillRectangle(Brushes.Black, c.X - 8, c.Y - 10, 16, 20);
                            else
                                g.DrawRectangle(Pens.Black, c.X - 6, c.Y - 8, 11, 15);
                        }
                    }
                }
                if (ink > 0)
                {
                    g.FillRectangle(Brushes.Black, 290, RowY(4) - 12, ink, 30);
                }
            }
            return bmp;
        }

        private static int RowY(int row)
        {
            return RowTop + row * RowPitch;
        }

        /// <summary>A sheet with every answer in the same column.</summary>
        public static int[][] All(int col)
        {
            int[] a = new int[Rows], b = new int[Rows];
            for (int i = 0; i < Rows; i++) { a[i] = col; b[i] = col; }
            return new[] { a, b };
        }

        public static void Save(int[][] marks, string path, int ink = 0)
        {
            using (Bitmap bmp = Draw(marks, ink))
            {
                bmp.Save(path, path.EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// The sheet's recipe: one section from the header mark down to the origin (the outer
        /// corner of the guide column and the bottom marks), its two parts spanning the guide rows.
        /// Question 1 (answer 4, row 4 of part 0) is written.
        /// </summary>
        public static Setting Recipe()
        {
            Setting setting = new Setting();
            setting.OrgPoint = new Point(788, 1116);
            Section section = new Section();
            section.Rect = new Rectangle(300, 60, 489, 1057);
            section.PartRectList.Add(new Rectangle(300, 201, 102, 763));
            section.PartRectList.Add(new Rectangle(690, 201, 72, 763));
            setting.SectionList.Add(section);
            setting.QuestionList.Add(new Question { Number = 1, Writting = true, Answer = "A" });
            return setting;
        }
    }
}
