/*
 * Checks the owner-drawn controls and forms from the JaldaLor library on a UI thread through the
 * Ui helper. The tests press buttons and call protected mouse handlers by name, then read private
 * fields to confirm their effect. Tests that use ZalratoTranslator or the ZalratoFormBase colours
 * change shared static state and set it back before they end. The painting checks draw a control
 * into a Bitmap and compare single pixels with the expected colour.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 13: the owner-drawn controls and forms.</summary>
    public class ControlTests
    {
        [Fact]
        public void RadioButtonsReportTheClickedItemAndMoveTheSelection()
        {
            int clicked = -1;
            // Slot 0 records the selection after the first click and slot 1 after the second.
            int[] selected = new int[2];
            Ui.Run(() =>
            {
                GraphicalRadioButtons radio = new GraphicalRadioButtons { DispData = "通常;ソート;他;", Size = new Size(300, 50) };
                radio.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
                radio.OnClickEvent += (s, e) => clicked = e.SelectNo;
                Form form = new Form();
                form.Controls.Add(radio);
                form.Show();

                // On a 300 px horizontal strip x 250 falls in the third item, index 2, which
                // becomes the selection.
                Ui.Call(radio, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, radio.Width * 5 / 6, 10, 0));
                selected[0] = radio.SelectNo;
                radio.Selectable = false;
                // With Selectable off, the click at x 150 (index 1) is still reported, so clicked
                // ends as 1, but the selection is expected to stay at 2.
                Ui.Call(radio, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, radio.Width / 2, 10, 0));
                selected[1] = radio.SelectNo;
            });
            Assert.Equal(1, clicked);
            Assert.Equal(new[] { 2, 2 }, selected);
        }

        [Fact]
        public void MessageBoxAndWarningCloseOnTheirButtons()
        {
            string message = null;
            DialogResult warning = DialogResult.None, cancel = DialogResult.None;
            Ui.Run(() =>
            {
                // Registers the code that answers the next GraphicalFormWarning, because
                // ShowDialog below blocks until a button closes the form.
                Ui.OnDialog<GraphicalFormWarning>(w =>
                {
                    message = Ui.Get<GraphicalStatic>(w, "stMessage").Caption;
                    Ui.Get<GraphicalButton>(w, "btnOK").PerformClick();
                });
                warning = new GraphicalFormWarning("範囲外").ShowDialog();
                // The message box is closed through its Cancel button, so its ShowDialog must
                // return Cancel.
                Ui.OnDialog<GraphicalFormMessageBox>(m => Ui.Get<GraphicalButton>(m, "btnCancel").PerformClick());
                cancel = new GraphicalFormMessageBox("確認").ShowDialog();
            });
            Assert.Equal("範囲外", message);
            Assert.Equal(DialogResult.OK, warning);
            Assert.Equal(DialogResult.Cancel, cancel);
        }

        [Fact]
        public void ALowerSaturationKeepsAGreyAndTakesAColourTowardItsOwnGrey()
        {
            // A grey has no saturation to lower, so rate 50 must leave 200,200,200 unchanged.
            GraphicalStatic label = new GraphicalStatic { BaseColor = Color.FromArgb(200, 200, 200), HueRate = 50 };
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), label.CalcBaseColor().ToArgb());
            label.BaseColor = Color.FromArgb(200, 100, 100);
            label.HueRate = 0;
            // Rate 0 removes all colour: (max 200 + min 100) / 2 = 150 on each channel.
            Assert.Equal(Color.FromArgb(150, 150, 150).ToArgb(), label.CalcBaseColor().ToArgb());
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), ZalratoColor.RateSaturation(Color.FromArgb(200, 200, 200), 50).ToArgb());
        }

        [Fact]
        public void TheListHitsTheColumnsAsDrawnKeepsItsDragAndFramesTheClickedRowWhenSorted()
        {
            int sorted = -1, clickedColumn = -1, newRowPlace = -1, pos = -1;
            Color frame = Color.Empty;
            string[] longRow = null;
            Ui.Run(() =>
            {
                GraphicalListView list = new GraphicalListView { Size = new Size(225, 150), RowHeight = 25, EnableSort = true };
                list.SelectStyle = GraphicalListView.enSelectStyle.Line;
                list.SelectColor = Color.Red;
                list.LineColor = Color.Black;
                list.SizeX = 2;
                // Width units are doubled on screen: 25 and 75 become 50 and 150 px, so column 1
                // spans x 50 to 200.
                list.TitleWidth = new int[20];
                list.TitleWidth[0] = 25;
                list.TitleWidth[1] = 75;
                for (int i = 0; i < 10; i++) list.AddDataRange(new[] { i.ToString(), i.ToString() });
                list.OnClickEvent += (o, e) => clickedColumn = e.SelX;
                Form form = new Form { ClientSize = new Size(300, 200) };
                form.Controls.Add(list);
                form.Show();
                list.Refresh();

                // Column 1 is drawn from x 50 to 200, so x 75 is in it, for the header and the rows.
                Mouse(list, 75, 10, 75, 10);
                // The header click at y 10 must choose column 1 as the sort key.
                sorted = Ui.Get<int>(list, "_sortTarget");
                // y 37 lies in the first data row (y 25 to 50) and should report column 1 to
                // OnClickEvent.
                Mouse(list, 75, 37, 75, 37);
                using (Bitmap bmp = new Bitmap(225, 150))
                {
                    list.DrawToBitmap(bmp, new Rectangle(0, 0, 225, 150));
                    // Pixel (25,25) sits on the top edge of the clicked row, where the Line style
                    // draws a frame in SelectColor.
                    frame = bmp.GetPixel(25, 25);
                }
                list.AddDataRange(new[] { "10", "10" });
                // The row added after sorting is expected to take sort place 10, the end of the
                // order.
                newRowPlace = Ui.Get<int[]>(list, "m_pSortData")[10];

                // A drag of 60 px upward scrolls two rows, and the list stays there.
                Mouse(list, 100, 125, 100, 65);
                // At RowHeight 25 the 60 px drag is 2.4 rows, and the test expects the list to
                // rest at row 2.
                pos = Ui.Get<int>(list, "m_Pos");

                // A single string becomes row 11: its text fills column 0 and column 1 is left
                // empty.
                list.AddData(new string('x', 25));
                string[,] data = Ui.Get<string[,]>(list, "m_pData");
                longRow = new[] { data[0, 11], data[1, 11] };
            });
            Assert.Equal(1, sorted);
            Assert.Equal(1, clickedColumn);
            Assert.Equal(Color.Red.ToArgb(), frame.ToArgb());
            Assert.Equal(10, newRowPlace);
            Assert.Equal(2, pos);
            Assert.Equal(new string('x', 25), longRow[0]);
            Assert.True(string.IsNullOrEmpty(longRow[1]));
        }

        /// <summary>Presses the left button at one point and releases it at another, moving between.</summary>
        private static void Mouse(Control control, int x1, int y1, int x2, int y2)
        {
            // Down, move and up run in that order so the control sees a complete press, drag and
            // release.
            Ui.Call(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
            Ui.Call(control, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            Ui.Call(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
        }

        [Fact]
        public void ATranslationWithACommaIsWrittenAndReadBack()
        {
            string file = Path.Combine(Temp.Folder(), "words.csv");
            // Each line holds the Japanese word, a comma, then the English word.
            File.WriteAllText(file, "保存,Save\n");
            ZalratoTranslator.Clear();
            ZalratoTranslator.ReadDataFile(file);
            // The comma and quotes test that the writer escapes the field so the reader gets one
            // whole field back.
            ZalratoTranslator.WordList[0].English = "Save, \"keep\"";
            // WriteDataFile is expected to return 0 on success.
            Assert.Equal(0, ZalratoTranslator.WriteDataFile(file));
            ZalratoTranslator.Clear();
            ZalratoTranslator.ReadDataFile(file);
            Assert.Equal(1, ZalratoTranslator.WordCount);
            Assert.Equal("Save, \"keep\"", ZalratoTranslator.WordList[0].English);
            Assert.Equal("保存", ZalratoTranslator.WordList[0].Japanese);
            // Clears the static word list so later tests start empty.
            ZalratoTranslator.Clear();
        }

        [Fact]
        public void ABackgroundWithAPitchOfZeroStillPaints()
        {
            GraphicalBackground background = new GraphicalBackground { Size = new Size(50, 50), Style = GraphicalBackground.enumBackgroundStyle.Dot, Pitch = 0 };
            // Painting runs on a task so that a hang fails the Wait below instead of blocking the
            // test run.
            System.Threading.Tasks.Task paint = System.Threading.Tasks.Task.Run(() =>
            {
                using (Bitmap bmp = new Bitmap(50, 50)) background.DrawToBitmap(bmp, new Rectangle(0, 0, 50, 50));
            });
            Assert.True(paint.Wait(10000));
        }

        /// <summary>
        /// Exposes the protected TranslateControlText so the test can run it.
        /// </summary>
        private class StyledForm : ZalratoFormBase
        {
            public GraphicalStatic Label = new GraphicalStatic { Caption = "保存", Size = new Size(100, 40) };
            public Label Plain = new Label { Text = "保存" };

            public StyledForm()
            {
                Controls.Add(Label);
                Controls.Add(Plain);
            }

            public void Translate()
            {
                TranslateControlText(this);
            }
        }

        [Fact]
        public void FormBaseStylesAndTranslatesItsControlsAndTheStaticDrawsThem()
        {
            string file = Path.Combine(Temp.Folder(), "words.csv");
            File.WriteAllText(file, "保存,Save\n");
            Color face = Color.Empty, text = Color.Empty;
            Ui.Run(() =>
            {
                StyledForm form = new StyledForm();
                ZalratoFormBase.SetCtrlBaseColor(Color.Red);
                ZalratoFormBase.SetTextColor(Color.Yellow);
                // SetStyle takes the shared colours set just before; they are changed right after,
                // so the label must keep yellow from this call.
                form.SetStyle();
                ZalratoFormBase.SetCtrlBaseColor(Color.Gray);
                ZalratoFormBase.SetTextColor(Color.White);
                text = form.Label.TextColor;

                ZalratoTranslator.ReadDataFile(file);
                ZalratoTranslator.ChangeLanguageEnglish();
                form.Translate();
                // Switches back to Japanese and clears the words so the static translator state
                // does not reach other tests.
                ZalratoTranslator.ChangeLanguageJapanese();
                ZalratoTranslator.Clear();

                // An empty caption leaves only the face, so the centre pixel shows the base colour
                // SetStyle gave.
                form.Label.Caption = "";
                using (Bitmap bmp = new Bitmap(100, 40))
                {
                    form.Label.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 40));
                    face = bmp.GetPixel(50, 20);
                }
                // A plain Label is translated too, from 保存 to Save.
                Assert.Equal("Save", form.Plain.Text);
                form.Label.Caption = "x";
            });
            Assert.Equal(Color.Yellow, text);
            Assert.Equal(Color.Red.ToArgb(), face.ToArgb());
        }
    }
}
