/*
 * Runs the three searches of the settings form on a synthetic sheet and compares their output with
 * Sheet's reference recipe. Auto recognition comes first and creates the one section. The outer
 * mark search then fills _result with the guide marks, and the mark search writes the answers to
 * the result list box. The second test checks the messages when the outer search has no section,
 * or cannot measure the angle on a blank page.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 3: 自動認識, 外側マークサーチ (ガイドマーク認識) and マークサーチ (マークボックス表示) in 設定.</summary>
    public class RecipeSearchTests
    {
        [Fact]
        public void TheSearchesFindTheSectionsTheGuideMarksAndTheMarkedAnswers()
        {
            // Two parts of six rows. Each value is a zero-based choice that is answered as the
            // value plus one, and -1 leaves the row blank: 0 gives 1, 3 gives 4, and -1 gives an
            // empty answer.
            int[][] marks = { new[] { 0, 1, 2, 3, -1, 0 }, new[] { 2, 1, 0, 2, 1, 0 } };
            Setting found = null;
            string origin = null;
            string[] log = null;
            ResultSection guides = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                FormSetting form = Screens.SettingWith(Screens.SheetFile(marks));
                Ui.Click(form, "btnAutoArea");
                found = Ui.Get<Setting>(form, "_setting");
                origin = Ui.Get<Label>(form, "lblOrgPoint").Text;
                Assert.Equal(1, Ui.Get<TreeView>(form, "treeViewArea").Nodes.Count);

                Ui.Click(form, "btnAutoMaskPos");
                // Only the first section of the result is examined.
                guides = Ui.Get<Result>(form, "_result").SectionList[0];
                Ui.Click(form, "btnMono");
                // After the outer mark search, Mono is expected to select the mono memory.
                Assert.Equal(FormSetting.DispMemory.Mono, Ui.Get<FormSetting.DispMemory>(form, "_dispMemory"));
                Ui.Click(form, "btnSearchMark");
                // The last 14 log lines are the title, the column header and one line for each of
                // the 12 rows of the two parts.
                log = Ui.Get<ListBox>(form, "listBoxResult").Items.Cast<string>().ToArray();
            });

            Setting recipe = Sheet.Recipe();
            Assert.Equal(recipe.OrgPoint, found.OrgPoint);
            Assert.Equal("X:788,Y:1116", origin);
            Assert.Equal(recipe.SectionList[0].Rect, found.SectionList[0].Rect);
            Assert.Equal(recipe.SectionList[0].PartRectList, found.SectionList[0].PartRectList);

            Assert.Equal(Sheet.Rows, guides.MarkPointList.Count);
            Assert.Equal(new Point(783, 207), guides.MarkPointList[0]);
            Assert.Equal(new[] { 4, 3 }, guides.PartList.Select(p => p.MarkPointList.Count));

            Assert.Equal("マークシート結果", log[log.Length - 14]);
            Assert.Equal("セクション,パート,答え", log[log.Length - 13]);
            // Each line is section, part, answer. The second part's marks 2, 1, 0, 2, 1, 0 become
            // 3, 2, 1, 3, 2, 1.
            Assert.Equal(new[] { "0,0,1", "0,0,2", "0,0,3", "0,0,4", "0,0,", "0,0,1", "0,1,3", "0,1,2", "0,1,1", "0,1,3", "0,1,2", "0,1,1" },
                log.Skip(log.Length - 12));
        }

        [Fact]
        public void ASearchThatCannotRunSaysWhy()
        {
            string[] noSection = new string[1], angle = new string[1];
            Ui.Run(() =>
            {
                Temp.DataFolder();
                // The sheet file only supplies a path. It is overwritten with a plain white 24-bit
                // page of the same size, so nothing can be found on it.
                string blank = Screens.SheetFile(Sheet.All(-1));
                using (Bitmap white = new Bitmap(840, 1188, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                {
                    using (Graphics g = Graphics.FromImage(white)) g.Clear(Color.White);
                    white.Save(blank, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                FormSetting form = Screens.SettingWith(blank);
                // This message comes from a different box than FormMessage, so its text is read
                // from the msgbox_text field.
                Ui.OnDialog<Form>(m => { noSection[0] = Ui.Get<string>(m, "msgbox_text"); m.Close(); }, "MessageBoxForm");
                Ui.Click(form, "btnAutoMaskPos");

                // With a section present, the search gets further and is expected to fail at the
                // angle measurement on the blank page.
                Ui.Click(form, "btnAddSection");
                Screens.AnswerMessage(angle);
                Ui.Click(form, "btnAutoMaskPos");
            });
            Assert.Equal("セクションがありません", noSection[0]);
            Assert.Equal("角度計測に失敗しました", angle[0]);
        }
    }
}
