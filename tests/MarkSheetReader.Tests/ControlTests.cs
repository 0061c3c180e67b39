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
            int[] selected = new int[2];
            Ui.Run(() =>
            {
                GraphicalRadioButtons radio = new GraphicalRadioButtons { DispData = "通常;ソート;他;", Size = new Size(300, 50) };
                radio.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
                radio.OnClickEvent += (s, e) => clicked = e.SelectNo;
                Form form = new Form();
                form.Controls.Add(radio);
                form.Show();

                Ui.Call(radio, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, radio.Width * 5 / 6, 10, 0));
                selected[0] = radio.SelectNo;
                radio.Selectable = false;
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
                Ui.OnDialog<GraphicalFormWarning>(w =>
                {
                    message = Ui.Get<GraphicalStatic>(w, "stMessage").Caption;
                    Ui.Get<GraphicalButton>(w, "btnOK").PerformClick();
                });
                warning = new GraphicalFormWarning("範囲外").ShowDialog();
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
            GraphicalStatic label = new GraphicalStatic { BaseColor = Color.FromArgb(200, 200, 200), HueRate = 50 };
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), label.CalcBaseColor().ToArgb());
            label.BaseColor = Color.FromArgb(200, 100, 100);
            label.HueRate = 0;
            Assert.Equal(Color.FromArgb(150, 150, 150).ToArgb(), label.CalcBaseColor().ToArgb());
            Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), ZalratoColor.RateSaturation(Color.FromArgb(200, 200, 200), 50).ToArgb());
        }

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
                form.SetStyle();
                ZalratoFormBase.SetCtrlBaseColor(Color.Gray);
                ZalratoFormBase.SetTextColor(Color.White);
                text = form.Label.TextColor;

                ZalratoTranslator.ReadDataFile(file);
                ZalratoTranslator.ChangeLanguageEnglish();
                form.Translate();
                ZalratoTranslator.ChangeLanguageJapanese();
                ZalratoTranslator.Clear();

                form.Label.Caption = "";
                using (Bitmap bmp = new Bitmap(100, 40))
                {
                    form.Label.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 40));
                    face = bmp.GetPixel(50, 20);
                }
                Assert.Equal("Save", form.Plain.Text);
                form.Label.Caption = "x";
            });
            Assert.Equal(Color.Yellow, text);
            Assert.Equal(Color.Red.ToArgb(), face.ToArgb());
        }
    }
}
