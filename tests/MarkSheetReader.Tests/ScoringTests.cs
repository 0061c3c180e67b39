/*
 * Runs the reading screen over folders of synthetic scans and checks the score lists and the CSV
 * saved from them. Recipes are saved to the data folder first and picked by their position in the
 * list: one for one-sided reading, two for two-sided reading. Screens.Read waits until the reading
 * ends. MarksA and AnswersA pair one sheet's marks with the answers the list should show. The
 * tests also cover starting without a folder or recipe, non-image files and an unreadable scan.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Jobs 7 and 8: reading a folder of scans one- and two-sided, the tables and the CSV.</summary>
    public class ScoringTests
    {
        /// <summary>
        /// The marks are zero-based choices, so the second part's 2, 1, 0 read as 3, 2, 1.
        /// </summary>
        private static readonly int[][] MarksA = { new[] { 0, 1, 2, 3, -1, 0 }, new[] { 2, 1, 0, 2, 1, 0 } };
        /// <summary>
        /// The fifth answer is 〇 on every front sheet here, whatever is marked there. The back
        /// recipe, whose questions are cleared, shows the mark in that place instead, so the 〇
        /// follows from the recipe's question list.
        /// </summary>
        private const string AnswersA = "1,2,3,4,〇,1,3,2,1,3,2,1";

        [Fact]
        public void OneSidedReadingListsEverySheetOfTheFolderAndSavesTheCsv()
        {
            string scans = Temp.Folder();
            Sheet.Save(MarksA, Path.Combine(scans, "s1.jpg"));
            Sheet.Save(Sheet.All(1), Path.Combine(scans, "s2.bmp"));
            // The text file counts in the step numbering but gets no row: s1.jpg is step 02 of 03
            // and s2.bmp is step 03.
            File.WriteAllText(Path.Combine(scans, "notes.txt"), "");
            string csv = Path.Combine(Temp.Folder(), "result.csv");
            string[] noFolder = new string[1], noRecipe = new string[1], rows = null;
            string[] steps = null;
            string recipe = null, question = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Screens.Recipe("front", Sheet.Recipe());
                FormScoring form = new FormScoring(false);
                form.Show();
                // Start is pressed first with no folder and then with no recipe, and each press
                // expects its own message. Screens.Read then selects both properly.
                Screens.AnswerMessage(noFolder);
                Ui.Click(form, "btnStart");
                Ui.OnFileDialog(Path.Combine(scans, "SelectFolder"));
                Ui.Click(form, "btnSelectFolder");
                Screens.AnswerMessage(noRecipe);
                Ui.Click(form, "btnStart");

                steps = Screens.Read(form, scans, 0).ToArray();
                recipe = Ui.Get<Label>(form, "lblRecipe").Text;
                // The written-question combo lists the recipe's question as 1.
                question = (string)Ui.Get<ComboBox>(form, "cmbWritting").Items[0];
                rows = Screens.Rows(Ui.Get<ListView>(form, "listScore"));

                Ui.OnFileDialog(csv);
                Ui.Click(form, "btnSave");
            });
            Assert.Equal("フォルダを選択してください", noFolder[0]);
            Assert.Equal("設定を選択してください", noRecipe[0]);
            Assert.Equal("front", recipe);
            Assert.Equal("1", question);
            Assert.Contains("処理:02/03:s1.jpg", steps);
            Assert.Contains("処理:03/03:s2.bmp", steps);
            // Each row holds the file name without its extension, an empty second column, then the
            // twelve answers.
            Assert.Equal(new[] { "s1,," + AnswersA, "s2,,2,2,2,2,〇,2,2,2,2,2,2,2" }, rows);

            string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal(",セクション,1,1,1,1,1,1,1,1,1,1,1,1", lines[0]);
            Assert.Equal(",エリア,1,1,1,1,1,1,2,2,2,2,2,2", lines[1]);
            Assert.Equal("ファイル名,通番,1,2,3,4,5,6,7,8,9,10,11,12", lines[3]);
            Assert.Equal("s1,1," + AnswersA + ",", lines[4]);
            Assert.Equal(6, lines.Length);
        }

        [Fact]
        public void TwoSidedReadingPairsTheFilesIntoOneRowASheet()
        {
            string scans = Temp.Folder();
            Sheet.Save(MarksA, Path.Combine(scans, "a1.jpg"));
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "a2.jpg"));
            Sheet.Save(Sheet.All(1), Path.Combine(scans, "b1.jpg"));
            Sheet.Save(Sheet.All(2), Path.Combine(scans, "b2.jpg"));
            // A file that is no image takes no place in the pairs.
            File.WriteAllText(Path.Combine(scans, "a1x.txt"), "");
            string csv = Path.Combine(Temp.Folder(), "both.csv");
            string[] front = null, back = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Screens.Recipe("1front", Sheet.Recipe());
                Setting backSide = Sheet.Recipe();
                backSide.QuestionList.Clear();
                Screens.Recipe("2back", backSide);
                FormScoring form = new FormScoring(true);
                form.Show();
                // Positions 0 and 1 are expected to be 1front and 2back.
                Screens.Read(form, scans, 0, 1);
                front = Screens.Rows(Ui.Get<ListView>(form, "listScore"));
                back = Screens.Rows(Ui.Get<ListView>(form, "listScore2"));
                Ui.OnFileDialog(csv);
                Ui.Click(form, "btnSave");
            });
            Assert.Equal(new[] { "a1,," + AnswersA, "b1,,2,2,2,2,〇,2,2,2,2,2,2,2" }, front);
            // a2 and b2 are the second files of each pair, so the back list holds them.
            Assert.Equal(new[] { "a2,,1,1,1,1,1,1,1,1,1,1,1,1", "b2,,3,3,3,3,3,3,3,3,3,3,3,3" }, back);

            string[] lines = File.ReadAllLines(csv, Encoding.GetEncoding("Shift_JIS"));
            // The header numbers the answers of both sides in one run: 1 to 12 for the front and
            // 13 to 24 for the back.
            Assert.Equal(string.Join(",", Enumerable.Range(1, 24).Prepend(0).Skip(1).Select(i => i.ToString()).Prepend("ファイル名,通番")), lines[3]);
            // The row joins both file names with a space, then lists the 12 front answers followed
            // by the 12 back answers.
            Assert.Equal("a1 a2,1," + AnswersA + ",1,1,1,1,1,1,1,1,1,1,1,1,", lines[4]);
            Assert.Equal(6, lines.Length);
        }

        [Fact]
        public void AnUnreadableScanIsListedAsFailedAndGradingWithNoRecipeSaysSo()
        {
            string scans = Temp.Folder();
            // A text file named .jpg cannot be read as an image. Its row is expected to show 失敗
            // and no answers, while s2 reads normally.
            File.WriteAllText(Path.Combine(scans, "s1.jpg"), "not an image");
            Sheet.Save(MarksA, Path.Combine(scans, "s2.jpg"));
            string message = null;
            string[] rows = null;
            int columns = 0, tiles = 0;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Screens.Recipe("front", Sheet.Recipe());
                FormScoring form = new FormScoring(false);
                form.Show();
                // Grading before any reading shows the graphical message box, whose caption and OK
                // button are reached by their control names.
                Ui.OnDialog<JaldaLor.GraphicalFormMessageBox>(m =>
                {
                    message = Ui.Get<JaldaLor.GraphicalStatic>(m, "stMessage").Caption;
                    Ui.Get<JaldaLor.GraphicalButton>(m, "btnOK").PerformClick();
                });
                Ui.Click(form, "btnWriting");
                Screens.Read(form, scans, 0);
                rows = Screens.Rows(Ui.Get<ListView>(form, "listScore"));
                // The 14 columns are the name, the second column and the twelve answers.
                columns = Ui.Get<ListView>(form, "listScore").Columns.Count;

                // The failed sheet has no answer to grade.
                Ui.OnDialog<FormCheckWritting>(f =>
                {
                    // Only s2 has answers, so panel1 holds a single control.
                    tiles = Ui.Get<Panel>(f, "panel1").Controls.Count;
                    Ui.Click(f, "btnCancel");
                });
                Ui.Click(form, "btnWriting");
            });
            Assert.Equal("記述問題はありません", message);
            Assert.Equal(new[] { "s1,失敗", "s2,," + AnswersA }, rows);
            Assert.Equal(14, columns);
            Assert.Equal(1, tiles);
        }

        [Fact]
        public void TwoSidedReadingNeedsTheBackRecipeAndListsAFolderOfOneScan()
        {
            string scans = Temp.Folder();
            Sheet.Save(MarksA, Path.Combine(scans, "a1.jpg"));
            string[] noBack = new string[1], front = null, back = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Screens.Recipe("1front", Sheet.Recipe());
                Screens.Recipe("2back", Sheet.Recipe());
                FormScoring form = new FormScoring(true);
                form.Show();
                Ui.OnFileDialog(Path.Combine(scans, "SelectFolder"));
                Ui.Click(form, "btnSelectFolder");
                // Only the front recipe is picked here, and Start is expected to refuse with the
                // recipe message.
                Ui.OnDialog<FormSelectSetting>(f =>
                {
                    Ui.Get<ListBox>(f, "listRecipe").SelectedIndex = 0;
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(form, "btnSelectRecipe");
                Screens.AnswerMessage(noBack);
                Ui.Click(form, "btnStart");

                // With a single scan, a1 fills the front list and the back list stays empty.
                Screens.Read(form, scans, 0, 1);
                front = Screens.Rows(Ui.Get<ListView>(form, "listScore"));
                back = Screens.Rows(Ui.Get<ListView>(form, "listScore2"));
            });
            Assert.Equal("設定を選択してください", noBack[0]);
            Assert.Equal(new[] { "a1,," + AnswersA }, front);
            Assert.Empty(back);
        }
    }
}
