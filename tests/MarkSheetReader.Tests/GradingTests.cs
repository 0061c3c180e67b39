/*
 * Drives the written-answer grading dialog opened from FormScoring's btnWriting and checks what it
 * shows and what it writes back to the score table. Each test saves scan images to a temp folder,
 * stores a recipe under a name, reads the scans into a shown FormScoring, then clicks btnWriting.
 * The block for each expected dialog comes before the click that opens it. Values seen inside a
 * dialog are copied to locals declared outside Ui.Run, and every assertion runs after that call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 9: grading written answers (FormCheckWritting, from 読取).</summary>
    public class GradingTests
    {
        [Fact]
        public void WrittenAnswersAreJudgedByMouseKeysAndButtonsAndTheTableShowsTheJudges()
        {
            string scans = Temp.Folder();
            // The three scans differ only in the last Save argument; the sort assertion below
            // needs their Pix values to come out distinct.
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s1.jpg"), 0);
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s2.jpg"), 120);
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s3.jpg"), 60);
            string first = null, back = null;
            int[] pix = null;
            bool crops = false;
            string[] rows = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Setting recipe = Sheet.Recipe();
                // The dialog's first label is for this added question 2, and stepping back with
                // btnPreQuestion then reaches question 1.
                recipe.QuestionList.Add(new Question { Number = 2, Writting = true, Answer = "B" });
                Screens.Recipe("front", recipe);
                FormScoring form = new FormScoring(false);
                form.Show();
                Screens.Read(form, scans, 0);
                Ui.Get<ComboBox>(form, "cmbWritting").SelectedIndex = 1;

                Ui.OnDialog<FormCheckWritting>(f =>
                {
                    first = Ui.Get<Label>(f, "lblQuestion").Text;
                    Panel panel = Ui.Get<Panel>(f, "panel1");
                    // crops is true only if the panel holds exactly one tile per scan and every
                    // tile has an image; the cast throws if the panel holds any other kind of
                    // control.
                    crops = panel.Controls.Cast<CheckWrittingCtrl>().All(c => c.PictureBox.Image != null) && panel.Controls.Count == 3;
                    // Marks every tile of question 2 as ×, which becomes the eighth cell of each
                    // expected row.
                    Ui.Click(f, "btnAllBatsu");
                    Ui.Click(f, "btnPreQuestion");
                    back = Ui.Get<Label>(f, "lblQuestion").Text;

                    GraphicalRadioButtons sort = Ui.Get<GraphicalRadioButtons>(f, "radSort");
                    // A mouse-up at three quarters of the width and half the height picks the
                    // option in that part of radSort; after it, the private _listSort must hold
                    // Pix values in strictly falling order.
                    Ui.Call(sort, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, sort.Width * 3 / 4, sort.Height / 2, 0));
                    List<WrittingData> sorted = Ui.Get<List<WrittingData>>(f, "_listSort");
                    pix = sorted.Select(d => d.Pix).ToArray();

                    // The first tile is selected: a click turns its ○ into △1. Then → selects the
                    // next tile, and S marks it ×.
                    CheckWrittingCtrl tile = (CheckWrittingCtrl)panel.Controls[0];
                    // The expected rows put △1 on s2 and × on s3, so tiles 0 and 1 belong to those
                    // scans after sorting, while s1 keeps its 〇.
                    Ui.Call(tile.PictureBox, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Ui.Call(f, "OnKeyUp", new KeyEventArgs(Keys.Right));
                    Ui.Call(f, "OnKeyUp", new KeyEventArgs(Keys.S));
                    // btnOK keeps the judges, so the table read after btnWriting returns shows
                    // them.
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(form, "btnWriting");
                // Each row is compared as comma-joined cells; the seventh cell holds question 1's
                // judge and the eighth question 2's.
                rows = Screens.Rows(Ui.Get<ListView>(form, "listScore"));
            });
            Assert.Equal("問題：2番", first);
            Assert.True(crops);
            Assert.Equal("問題：1番", back);
            Assert.True(pix[0] > pix[1] && pix[1] > pix[2], string.Join(",", pix));
            Assert.Equal(new[]
            {
                "s1,,1,1,1,1,〇,×,1,1,1,1,1,1",
                "s2,,1,1,1,1,△1,×,1,1,1,1,1,1",
                "s3,,1,1,1,1,×,×,1,1,1,1,1,1",
            }, rows);
        }

        [Fact]
        public void AnEmptyCropShowsNoImageAndNextStopsAtTheLastQuestionAfterAnAdd()
        {
            string scans = Temp.Folder();
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s1.jpg"), 60);
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s2.jpg"), 60);
            string question = null;
            bool[] images = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Screens.Recipe("front", Sheet.Recipe());
                FormScoring form = new FormScoring(false);
                form.Show();
                Screens.Read(form, scans, 0);
                // Emptying every answer rectangle of the first read result leaves s1 nothing to
                // crop, so its tile has no image while s2's still does.
                foreach (ResultAnswer answer in GlobalObject.Instance.ResultList[0].SectionList.SelectMany(s => s.PartList).SelectMany(p => p.AnswerList))
                {
                    answer.Rect = System.Drawing.Rectangle.Empty;
                }

                Ui.OnDialog<FormCheckWritting>(f =>
                {
                    Panel panel = Ui.Get<Panel>(f, "panel1");
                    images = panel.Controls.Cast<CheckWrittingCtrl>().Select(c => c.PictureBox.Image != null).ToArray();
                    // The FormSetQuestion block comes before btnAdd_Click, which opens that
                    // dialog; it enters 2 and confirms.
                    Ui.OnDialog<FormSetQuestion>(q =>
                    {
                        Ui.Get<NumericUpDown>(q, "numNumber").Value = 2;
                        Ui.Click(q, "btnOK");
                    });
                    // The handler is called directly by name, with the dialog itself as sender.
                    Ui.Call(f, "btnAdd_Click", f, System.EventArgs.Empty);
                    // After the add, the key-up of Shift+L must leave the label on question 1.
                    Ui.Call(f, "OnKeyUp", new KeyEventArgs(Keys.Shift | Keys.L));
                    question = Ui.Get<Label>(f, "lblQuestion").Text;
                    Ui.Click(f, "btnCancel");
                });
                Ui.Click(form, "btnWriting");
            });
            Assert.Equal(new[] { false, true }, images);
            Assert.Equal("問題：1番", question);
        }

        [Fact]
        public void ARecipeWithNoWrittenQuestionSaysSo()
        {
            string scans = Temp.Folder();
            Sheet.Save(Sheet.All(0), Path.Combine(scans, "s1.jpg"));
            string message = null;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                Setting recipe = Sheet.Recipe();
                // With no questions in the recipe, btnWriting shows a message box instead of
                // FormCheckWritting, and its caption is checked.
                recipe.QuestionList.Clear();
                Screens.Recipe("plain", recipe);
                FormScoring form = new FormScoring(false);
                form.Show();
                Screens.Read(form, scans, 0);
                Ui.OnDialog<GraphicalFormMessageBox>(m =>
                {
                    message = Ui.Get<GraphicalStatic>(m, "stMessage").Caption;
                    // Clicking OK closes the message box so the click on btnWriting can finish.
                    Ui.Get<GraphicalButton>(m, "btnOK").PerformClick();
                });
                Ui.Click(form, "btnWriting");
            });
            Assert.Equal("記述問題はありません", message);
        }
    }
}
