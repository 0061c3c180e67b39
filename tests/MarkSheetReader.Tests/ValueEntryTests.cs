/*
 * Drives the library's number box control and the dialogs its boxes open: a number pad that
 * evaluates expressions and warns on out-of-range values, a text keyboard, and a selection list.
 * It also covers the static calculator. Each UI test puts boxes on a new form through Boxes and
 * queues a dialog handler. It then presses a box so its dialog opens and the handler types and
 * confirms. Values captured inside Ui.Run are asserted after it returns, away from the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 12: value entry from the number boxes into the library's input dialogs.</summary>
    public class ValueEntryTests
    {
        /// <summary>Shows a form holding number boxes for the values, and returns the boxes.</summary>
        private static List<GraphicalNumBox> Boxes(Form form, params ZalratoValueBase[] values)
        {
            GraphicalNumBoxs boxs = new GraphicalNumBoxs { Dock = DockStyle.Fill };
            form.Controls.Add(boxs);
            form.Size = new Size(500, 300);
            form.Show();
            // The controls are set after the form is shown; the 1 and values.Length passed here
            // are also used by the later re-Set test.
            boxs.Set(1, values.Length, new List<ZalratoValueBase>(values));
            // The boxes are read from the control's private _listNumBox field, in the order the
            // values were given.
            return Ui.Get<List<GraphicalNumBox>>(boxs, "_listNumBox");
        }

        [Fact]
        public void ANumberIsTypedAsACalculationAndAnOutOfRangeOneIsWarnedOff()
        {
            ZalratoValueInt value = new ZalratoValueInt("閾値", "Data", "T", 100, 0, 5);
            string warning = null, shown = null;
            Ui.Run(() =>
            {
                List<GraphicalNumBox> boxes = Boxes(new Form(), value);
                Ui.OnDialog<GraphicalFormInputNumber>(f =>
                {
                    // The trailing "=" evaluates the entry with precedence: 3*2 gives 6, and 12+6
                    // gives 18, which is what the text box then shows.
                    Screens.Type(Ui.Get<GraphicalNumPad>(f, "numPad"), "12+3*2=");
                    shown = Ui.Get<TextBox>(f, "textNumber").Text;
                    Ui.Get<GraphicalButton>(f, "btnOK").PerformClick();
                });
                Ui.Press(boxes[0]);
                Assert.Equal(18, value.GetValue());

                Ui.OnDialog<GraphicalFormInputNumber>(f =>
                {
                    // Queued before the OK click below, because that click is what shows the
                    // warning.
                    Ui.OnDialog<GraphicalFormWarning>(w =>
                    {
                        warning = Ui.Get<GraphicalStatic>(w, "stMessage").Caption;
                        Ui.Get<GraphicalButton>(w, "btnOK").PerformClick();
                    });
                    Screens.Type(Ui.Get<GraphicalNumPad>(f, "numPad"), "200");
                    Ui.Get<GraphicalButton>(f, "btnOK").PerformClick();
                    // After the warning, 200 is refused and the pad stays open, so Cancel is
                    // needed to close it; the value keeps the earlier 18.
                    Assert.True(f.Visible);
                    Ui.Get<GraphicalButton>(f, "btnCancel").PerformClick();
                });
                Ui.Press(boxes[0]);
            });
            Assert.Equal("18", shown);
            Assert.Equal("値が範囲外です", warning);
            Assert.Equal(18, value.GetValue());
        }

        [Fact]
        public void TextAndChoiceBoxesOpenTheKeyboardAndTheList()
        {
            ZalratoString text = new ZalratoString("保存先", "Data", "S", "old");
            ZalratoValueEnum choice = new ZalratoValueEnum("色", "Data", "C", 3, 0, new[] { "赤", "緑", "青" }, ZalratoValueEnum.enSettingMode.List);
            Ui.Run(() =>
            {
                List<GraphicalNumBox> boxes = Boxes(new Form(), text, choice);
                Ui.OnDialog<GraphicalFormInputText>(f =>
                {
                    Assert.Equal("old", Ui.Get<TextBox>(f, "textInput").Text);
                    // On the keyboard: Back (column 10, row 0) once, then "k" (column 7, row 2).
                    GraphicalKeyBoard keys = Ui.Get<GraphicalKeyBoard>(f, "keyBoard");
                    foreach (Point key in new[] { new Point(10, 0), new Point(7, 2) })
                    {
                        // The keyboard is treated as 11 columns by 4 rows; (2x+1)/22 of the width
                        // is the centre of column x. For example, Back at column 10 lands at 21/22
                        // of the width and row 0 at 1/8 of the height. Back removes the "d" of
                        // "old", and "k" then gives "olk".
                        MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (2 * key.X + 1) * keys.Width / 22, (2 * key.Y + 1) * keys.Height / 8, 0);
                        Ui.Call(keys, "OnMouseDown", e);
                        Ui.Call(keys, "OnMouseUp", e);
                    }
                    Ui.Get<GraphicalButton>(f, "btnOK").PerformClick();
                });
                Ui.Press(boxes[0]);

                Ui.OnDialog<GraphicalFormSelectItem>(f =>
                {
                    // Index 2 is the third item, "青", which the asserts expect as both the value
                    // and its text.
                    Ui.Get<GraphicalListView>(f, "list").SetSelectIndex(2);
                    Ui.Press(Ui.Get<GraphicalButton>(f, "btnOK"));
                });
                Ui.Press(boxes[1]);
            });
            Assert.Equal("olk", text.String);
            Assert.Equal(2, choice.GetValue());
            Assert.Equal("青", choice.ToString());
        }

        [Fact]
        public void AChoiceOpensOnItsValueABackspaceTakesOneDigitAndASecondSetReplacesTheBoxes()
        {
            ZalratoValueInt number = new ZalratoValueInt("数", "Data", "N", 1000, 0, 5);
            // Built with 2 where the earlier test passed 0; the list is expected to open with
            // index 2 already selected.
            ZalratoValueEnum choice = new ZalratoValueEnum("色", "Data", "C", 3, 2, new[] { "赤", "緑", "青" }, ZalratoValueEnum.enSettingMode.List);
            int preselected = -1, boxes = -1;
            string afterBack = null;
            bool open = false;
            Ui.Run(() =>
            {
                Form form = new Form();
                List<GraphicalNumBox> list = Boxes(form, number, choice);
                Ui.OnDialog<GraphicalFormSelectItem>(f =>
                {
                    preselected = Ui.Get<GraphicalListView>(f, "list").GetSelectIndex();
                    Ui.Press(Ui.Get<GraphicalButton>(f, "btnOK"));
                });
                Ui.Press(list[1]);

                Ui.OnDialog<GraphicalFormInputNumber>(f =>
                {
                    Screens.Type(Ui.Get<GraphicalNumPad>(f, "numPad"), "123");
                    // Backspace drops only the last digit, so "123" becomes "12" and the dialog
                    // stays open until OK.
                    Ui.Get<GraphicalButton>(f, "btnBackSpace").PerformClick();
                    afterBack = Ui.Get<TextBox>(f, "textNumber").Text;
                    open = f.Visible;
                    Ui.Get<GraphicalButton>(f, "btnOK").PerformClick();
                });
                Ui.Press(list[0]);

                GraphicalNumBoxs boxs = form.Controls.OfType<GraphicalNumBoxs>().First();
                // A second Set with the same two values must leave two controls in the panel, not
                // four, so the old boxes are replaced.
                boxs.Set(1, 2, new List<ZalratoValueBase> { number, choice });
                boxes = Ui.Get<Panel>(boxs, "panel").Controls.Count;
            });
            Assert.Equal(2, preselected);
            Assert.Equal(2, choice.GetValue());
            Assert.Equal("12", afterBack);
            Assert.True(open);
            Assert.Equal(12, number.GetValue());
            Assert.Equal(2, boxes);
        }

        [Fact]
        public void CalculationsKeepOperatorPrecedenceAndMalformedOnesAreRefused()
        {
            Assert.Equal(18, ZalratoStringManager.Calculate("12+3*2"));
            Assert.Equal(4, ZalratoStringManager.Calculate("10 - 2*3"));
            // Division runs left to right: 8/2 is 4, and 4/2 is 2.
            Assert.Equal(2, ZalratoStringManager.Calculate("8/2/2"));
            Assert.Equal(-6, ZalratoStringManager.Calculate("2*-3"));
            // A minus right after an operator is read as a sign: 5 minus -3.5 gives 8.5, and 2*-3
            // gives -6.
            Assert.Equal(8.5, ZalratoStringManager.Calculate("5--3.5"));
            // Refused: a trailing operator, a doubled operator, a letter, an empty string, and two
            // numbers with no operator. The spaced "10 - 2*3" above is still accepted.
            foreach (string bad in new[] { "12+", "1++2", "2a", "", "1 2" })
            {
                Assert.False(ZalratoStringManager.CheckCulcString(bad), bad);
            }
            // CheckNum accepts a signed decimal but not an expression.
            Assert.True(ZalratoStringManager.CheckNum("-1.5"));
            Assert.False(ZalratoStringManager.CheckNum("1+2"));
        }
    }
}
