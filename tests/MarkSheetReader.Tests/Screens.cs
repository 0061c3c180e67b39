using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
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

        /// <summary>Saves a recipe of the sheet layout, as 設定 would, under name.</summary>
        public static void Recipe(string name, Setting setting)
        {
            using (Bitmap image = Sheet.Draw(Sheet.All(0)))
            {
                SettingManager.Save(name, setting, image, false);
            }
        }

        /// <summary>
        /// In 読取: chooses the folder and the recipes (by their place in the list), starts, and
        /// waits while the form's timer shows the reading; returns the step messages it showed.
        /// </summary>
        public static List<string> Read(FormScoring form, string folder, params int[] recipes)
        {
            Ui.OnFileDialog(Path.Combine(folder, "SelectFolder"));
            Ui.Click(form, "btnSelectFolder");
            for (int i = 0; i < recipes.Length; i++)
            {
                int index = recipes[i];
                Ui.OnDialog<FormSelectSetting>(f =>
                {
                    Ui.Get<ListBox>(f, "listRecipe").SelectedIndex = index;
                    Ui.Click(f, "btnOK");
                });
                Ui.Click(form, i == 0 ? "btnSelectRecipe" : "btnSelectRecipe2");
            }
            Ui.Click(form, "btnStart");
            List<string> steps = new List<string>();
            Label step = Ui.Get<Label>(form, "lblStepMsg");
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!Ui.Get<Button>(form, "btnStart").Enabled || Ui.Get<ListView>(form, "listScore").Items.Count == 0)
            {
                if (DateTime.Now > end) throw new TimeoutException("reading did not end");
                Application.DoEvents();
                Thread.Sleep(20);
                if (steps.Count == 0 || steps[steps.Count - 1] != step.Text) steps.Add(step.Text);
            }
            return steps;
        }

        /// <summary>The texts of a list view's rows.</summary>
        public static string[] Rows(ListView view)
        {
            return view.Items.Cast<ListViewItem>()
                .Select(item => string.Join(",", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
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
