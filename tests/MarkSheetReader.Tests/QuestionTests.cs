/*
 * Drives the written-question dialogs of a recipe through the settings form, and checks the
 * threshold arithmetic of a bare Question. The first test nests its handlers. The list dialog's
 * handler sets up the per-question handler before each button that opens one. Everything read from
 * the forms is copied into outer locals, so the assertions run after the UI work. The second test
 * needs no form and pins how scores and judges map onto each other for a default Question.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 5: the written questions of a recipe and their output mode.</summary>
    public class QuestionTests
    {
        [Fact]
        public void QuestionsAreAddedEditedAndDeletedInTheListAndTheOutputModeIsSet()
        {
            Setting setting = null;
            string[][] rows = null;
            // -1 is not a count the form can report, so the count assertion fails if this
            // assignment never runs.
            int cancelled = -1;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                FormSetting form = Screens.SettingWith(Screens.SheetFile(Sheet.All(0)));
                setting = Ui.Get<Setting>(form, "_setting");
                Ui.OnDialog<FormSetQuestionList>(list =>
                {
                    // Questions 3 and 4 are added with identical fields, and the second one is
                    // edited to 5 later.
                    foreach (int number in new[] { 3, 4 })
                    {
                        Ui.OnDialog<FormSetQuestion>(q =>
                        {
                            Ui.Get<NumericUpDown>(q, "numNumber").Value = number;
                            Ui.Get<CheckBox>(q, "ckWritting").Checked = true;
                            Ui.Get<NumericUpDown>(q, "numRowCount").Value = 2;
                            Ui.Get<TextBox>(q, "txtAnswer").Text = "B";
                            Ui.Get<NumericUpDown>(q, "numMaru").Value = 10;
                            Ui.Click(q, "btnOK");
                        });
                        Ui.Click(list, "btnAdd");
                    }
                    ListView view = Ui.Get<ListView>(list, "listQuestion");
                    // Selecting the second row before Edit makes the edit dialog open on question
                    // 4, as the assertion inside it confirms.
                    view.Items[1].Selected = true;
                    Ui.OnDialog<FormSetQuestion>(q =>
                    {
                        Assert.Equal(4, Ui.Get<NumericUpDown>(q, "numNumber").Value);
                        Ui.Get<NumericUpDown>(q, "numNumber").Value = 5;
                        Ui.Click(q, "btnOK");
                    });
                    Ui.Click(list, "btnEdit");
                    // Deleting the first row removes question 3, which leaves only the edited
                    // question 5.
                    view.Items[0].Selected = true;
                    Ui.Click(list, "btnDelete");
                    Ui.Get<NumericUpDown>(list, "numFirstNumber").Value = 2;
                    // The single expected row reads: number 5, the written flag, 2 rows, answer B
                    // and score 10, then the thresholds 49 down to 46.
                    rows = view.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
                    Ui.Click(list, "btnOK");
                });
                Ui.Click(form, "btnAnswer");

                // A second visit adds a question and then cancels, so a count of 1 shows that
                // Cancel drops the question added in that visit.
                Ui.OnDialog<FormSetQuestionList>(list =>
                {
                    Ui.OnDialog<FormSetQuestion>(q => Ui.Click(q, "btnOK"));
                    Ui.Click(list, "btnAdd");
                    Ui.Click(list, "btnCancel");
                });
                Ui.Click(form, "btnAnswer");
                cancelled = setting.QuestionList.Count;

                // The second output-mode radio is expected to store 1 in WrittingOutputMode and to
                // clear IsWrittingOutputMode_String.
                Ui.Get<RadioButton>(form, "radOutputMode2").PerformClick();
            });
            Assert.Equal(new[] { new[] { "5", "True", "2", "B", "10", "49", "48", "47", "46" } }, rows);
            Assert.Equal(1, cancelled);
            Assert.Equal(5, setting.QuestionList[0].Number);
            Assert.Equal(2, setting.QuestionFirstNumber);
            Assert.Equal(1, setting.WrittingOutputMode);
            Assert.False(setting.IsWrittingOutputMode_String);
        }

        [Fact]
        public void AScoreGivesTheJudgeOfTheThresholdItEqualsAndAJudgeGivesItsScore()
        {
            // A score equal to 50, 49, 48, 47 or 46 yields MARU through BATSU in that order. A
            // score of 30 matches none of them and still yields MARU.
            Question q = new Question();
            Assert.Equal((int)JudgeEnum.MARU, q.calcJudge(50));
            Assert.Equal((int)JudgeEnum.SANKAKU1, q.calcJudge(49));
            Assert.Equal((int)JudgeEnum.SANKAKU2, q.calcJudge(48));
            Assert.Equal((int)JudgeEnum.SANKAKU3, q.calcJudge(47));
            Assert.Equal((int)JudgeEnum.BATSU, q.calcJudge(46));
            Assert.Equal((int)JudgeEnum.MARU, q.calcJudge(30));

            // Converting back gives each judge's threshold. A judge of 9, beyond the ones tested
            // here, gives 46, the same as BATSU.
            Assert.Equal(50, q.calcScore((int)JudgeEnum.MARU));
            Assert.Equal(47, q.calcScore((int)JudgeEnum.SANKAKU3));
            Assert.Equal(46, q.calcScore((int)JudgeEnum.BATSU));
            Assert.Equal(46, q.calcScore(9));
            // The checking control's enum must keep Batsu at the same number as JudgeEnum.BATSU,
            // because the test compares them as ints.
            Assert.Equal((int)CheckWrittingCtrl.enJudge.Batsu, (int)JudgeEnum.BATSU);
        }
    }
}
