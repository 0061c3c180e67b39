using System.IO;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader.Tests
{
    /// <summary>Steps that several program tests take the way a user does.</summary>
    public static class Screens
    {
        /// <summary>Saves a sheet image into a fresh folder and returns its path.</summary>
        public static string SheetFile(int[][] marks, string name = "sheet.bmp", int ink = 0)
        {
            string path = Path.Combine(Temp.Folder(), name);
            Sheet.Save(marks, path, ink);
            return path;
        }

        /// <summary>Opens 設定 and reads the image through its 画像読み込み button.</summary>
        public static FormSetting SettingWith(string image)
        {
            FormSetting form = new FormSetting();
            form.Show();
            Ui.OnFileDialog(image);
            Ui.Click(form, "btnSelect");
            return form;
        }

        /// <summary>Answers the next FormMessage with OK or Cancel and returns its text through the array.</summary>
        public static void AnswerMessage(string[] text, bool ok = true)
        {
            Ui.OnDialog<FormMessage>(m =>
            {
                text[0] = Ui.Get<Label>(m, "lblMessage").Text;
                Ui.Click(m, ok ? "btnOK" : "btnCancel");
            });
        }

        /// <summary>Moves the mouse over the picture of 設定 with a button held, as MouseEventArgs.</summary>
        public static void Mouse(FormSetting form, string what, MouseButtons button, int x, int y)
        {
            Ui.Call(Ui.Get<PictureBox>(form, "picDocument"), "OnMouse" + what, new MouseEventArgs(button, 1, x, y, 0));
        }

        private static readonly string[,] PadKeys = { { "7", "8", "9", "+" }, { "4", "5", "6", "-" }, { "1", "2", "3", "*" }, { "0", ".", "=", "/" } };

        /// <summary>Releases the mouse over a key of the number pad.</summary>
        public static void Type(GraphicalNumPad pad, string keys)
        {
            foreach (char key in keys)
            {
                for (int row = 0; row < 4; row++)
                    for (int col = 0; col < 4; col++)
                        if (PadKeys[row, col] == key.ToString())
                            Ui.Call(pad, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (2 * col + 1) * pad.Width / 8, (2 * row + 1) * pad.Height / 8, 0));
            }
        }
    }
}
