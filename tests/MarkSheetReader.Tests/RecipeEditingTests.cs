/*
 * Exercises recipe editing in the settings form on a synthetic template. It covers the
 * pixel-format check, zoom and pan, drawing and resizing sections and parts with simulated mouse
 * events on the picture, and clearing or deleting them through the tree. Mouse positions are image
 * pixels multiplied by the magnification that is current after Home, so the rectangles that come
 * back are compared with AssertNear. Each test collects values inside the run and asserts on them
 * afterwards.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 2: recipe editing on a template image in 設定 (FormSetting).</summary>
    public class RecipeEditingTests
    {
        [Fact]
        public void OnlyA24BitTemplateIsRead()
        {
            string eight = Path.Combine(Temp.Folder(), "8.bmp");
            // Only the pixel format matters here, so the picture is left blank at 84 by 118.
            using (Bitmap bmp = new Bitmap(84, 118, PixelFormat.Format8bppIndexed)) bmp.Save(eight, ImageFormat.Bmp);
            string[] message = new string[1];
            bool shown = true;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                // The message handler is set up before the image is opened, so that it catches the
                // rejection message.
                Screens.AnswerMessage(message);
                FormSetting form = Screens.SettingWith(eight);
                shown = Ui.Get<Bitmap>(form, "_bmp") != null;
            });
            Assert.Equal("２４ビット画像を選んでください", message[0]);
            Assert.False(shown);
        }

        [Fact]
        public void SectionsAndPartsAreAddedDrawnMovedAndDeletedOnTheZoomedPicture()
        {
            Rectangle section = Rectangle.Empty, moved = Rectangle.Empty, part = Rectangle.Empty;
            string info = null, warning = null;
            double home = 0, zoomed = 0;
            Point pan = Point.Empty;
            int sectionsLeft = -1, partsLeft = -1;
            Setting.enPaperType paper = Setting.enPaperType.A4;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                FormSetting form = Screens.SettingWith(Screens.SheetFile(Sheet.All(0)));
                Setting setting = Ui.Get<Setting>(form, "_setting");
                PictureBox picture = Ui.Get<PictureBox>(form, "picDocument");
                // home is the magnification right after loading, when the picture is expected to
                // be exactly as wide as the panel.
                home = Ui.Get<double>(form, "_mag");
                Assert.Equal(Ui.Get<Panel>(form, "panel1").Width, picture.Width);
                // One zoom step is expected to multiply the magnification by 1.5, compared to six
                // decimal places.
                Ui.Click(form, "btnZoomIn");
                zoomed = Ui.Get<double>(form, "_mag");
                // Panning with the right button scrolls the panel by the distance dragged.
                Panel panel = Ui.Get<Panel>(form, "panel1");
                // The right drag from (400, 400) to (300, 330) moves 100 by 70 mouse pixels. The
                // scroll values are expected to equal these divided by the zoom, within one: at a
                // magnification of 2 they would be 50 and 35.
                Screens.Mouse(form, "Down", MouseButtons.Right, 400, 400);
                Screens.Mouse(form, "Move", MouseButtons.Right, 300, 330);
                Screens.Mouse(form, "Up", MouseButtons.Right, 300, 330);
                pan = new Point(panel.HorizontalScroll.Value, panel.VerticalScroll.Value);
                // Home resets the zoom. mag is read after it, so that every later mouse position
                // maps back to the intended image pixel.
                Ui.Click(form, "btnHome");
                double mag = Ui.Get<double>(form, "_mag");

                // Index 2 of the paper combo is expected to select B4. Index 0 is then set again,
                // so the rest of the test runs on the first paper size.
                Ui.Get<ComboBox>(form, "cmbPaperSize").SelectedIndex = 2;
                paper = setting.PaperType;
                Ui.Get<ComboBox>(form, "cmbPaperSize").SelectedIndex = 0;

                // A section is added and its node selected to add one part. The section node is
                // then selected again, so that the first drag draws the section rather than the
                // part.
                Ui.Click(form, "btnAddSection");
                TreeView tree = Ui.Get<TreeView>(form, "treeViewArea");
                tree.SelectedNode = tree.Nodes[0];
                Ui.Click(form, "btnAddArea");
                tree.SelectedNode = tree.Nodes[0];

                // Draw the section from image (100, 200) to (499, 599), then drag its bottom right corner.
                Screens.Mouse(form, "Down", MouseButtons.Left, (int)(100 * mag), (int)(200 * mag));
                Screens.Mouse(form, "Move", MouseButtons.Left, (int)(499 * mag), (int)(599 * mag));
                Screens.Mouse(form, "Up", MouseButtons.Left, (int)(499 * mag), (int)(599 * mag));
                // Dragging from 100 to 499 is expected to give a 400-pixel side, with AssertNear
                // allowing for rounding through the zoom.
                section = setting.SectionList[0].Rect;
                // Hovering the bottom right corner with no button pressed is expected to show the
                // SizeAll cursor. Pressing there then resizes the section instead of drawing a new
                // one.
                Screens.Mouse(form, "Move", MouseButtons.None, (int)(499 * mag), (int)(599 * mag));
                Assert.Equal(Cursors.SizeAll, form.Cursor);
                Screens.Mouse(form, "Down", MouseButtons.Left, (int)(499 * mag), (int)(599 * mag));
                // The corner moves by 200 in each direction, so the section grows to 600 by 600
                // and its origin stays at (100, 200).
                Screens.Mouse(form, "Move", MouseButtons.Left, (int)(699 * mag), (int)(799 * mag));
                Screens.Mouse(form, "Up", MouseButtons.Left, (int)(699 * mag), (int)(799 * mag));
                moved = setting.SectionList[0].Rect;

                // Selecting the part node makes the next drag set the part's rectangle: 150 to 350
                // gives 200 by 200 inside the section.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Screens.Mouse(form, "Down", MouseButtons.Left, (int)(150 * mag), (int)(250 * mag));
                Screens.Mouse(form, "Move", MouseButtons.Left, (int)(350 * mag), (int)(450 * mag));
                Screens.Mouse(form, "Up", MouseButtons.Left, (int)(350 * mag), (int)(450 * mag));
                part = setting.SectionList[0].PartRectList[0];

                // The read-out under the cursor, over the header guide mark (780..787, 40..59).
                Screens.Mouse(form, "Move", MouseButtons.None, (int)(783 * mag), (int)(50 * mag));
                // The read-out is expected to show X in 780..789, Y in 40..59 and B:0, which
                // tolerates a pixel of zoom rounding around the mark.
                info = Ui.Get<Label>(form, "lblImageInfo").Text;

                string[] message = new string[1];
                Screens.AnswerMessage(message);
                // Mono is pressed before any outer mark search, and the expected message is a
                // warning rather than a processed image.
                Ui.Click(form, "btnMono");
                warning = message[0];
                // Checking the box switches _dispMode to mono, and Refresh makes the picture paint
                // once in that mode.
                Ui.Get<CheckBox>(form, "ckMono").Checked = true;
                Assert.Equal(FormSetting.DispMode.DispMode_Mono, Ui.Get<FormSetting.DispMode>(form, "_dispMode"));
                picture.Refresh();

                // The part node is still selected, so this delete removes the part and leaves the
                // section. The section node is then selected so that the second delete removes the
                // section itself.
                Ui.Click(form, "btnDeleteSection");
                partsLeft = setting.SectionList[0].PartRectList.Count;
                tree.SelectedNode = tree.Nodes[0];
                Ui.Click(form, "btnDeleteSection");
                sectionsLeft = setting.SectionList.Count;
            });
            Assert.Equal(home * 1.5, zoomed, 6);
            // The one-pixel slack covers the truncation of 100 and 70 divided by the zoom.
            Assert.InRange(pan.X, (int)(100 / zoomed) - 1, (int)(100 / zoomed) + 1);
            Assert.InRange(pan.Y, (int)(70 / zoomed) - 1, (int)(70 / zoomed) + 1);
            Assert.Equal(Setting.enPaperType.B4, paper);
            AssertNear(new Rectangle(100, 200, 400, 400), section);
            AssertNear(new Rectangle(100, 200, 600, 600), moved);
            AssertNear(new Rectangle(150, 250, 200, 200), part);
            Assert.Matches(@"^X:78\d,Y:[45]\d,B:0\(", info);
            Assert.Equal("処理画像は外側マークサーチ時作成されます", warning);
            Assert.Equal(0, partsLeft);
            Assert.Equal(0, sectionsLeft);
        }

        [Fact]
        public void ClearingAndAddingAPartActOnTheSectionOfTheSelectedNode()
        {
            Setting setting = null;
            int[] parts = null;
            Rectangle first = Rectangle.Empty, partCleared = Rectangle.Empty, partKept = Rectangle.Empty;
            int nodesLeft = -1;
            Ui.Run(() =>
            {
                Temp.DataFolder();
                FormSetting form = Screens.SettingWith(Screens.SheetFile(Sheet.All(0)));
                setting = Ui.Get<Setting>(form, "_setting");
                TreeView tree = Ui.Get<TreeView>(form, "treeViewArea");
                // Two sections get the same rectangle and one part each before a third, empty one
                // is added. The part nodes selected below are expected to exist after that third
                // add.
                Ui.Click(form, "btnAddSection");
                Ui.Click(form, "btnAddSection");
                foreach (Section section in setting.SectionList)
                {
                    section.Rect = new Rectangle(10, 10, 50, 50);
                    section.PartRectList.Add(new Rectangle(20, 20, 10, 10));
                }
                Ui.Click(form, "btnAddSection");

                // With a part node of the second section selected, adding a part lands in that
                // section, so the part counts become 1, 2 and 0.
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Ui.Click(form, "btnAddArea");
                parts = setting.SectionList.Select(x => x.PartRectList.Count).ToArray();

                string[] message = new string[1];
                tree.SelectedNode = tree.Nodes[0];
                Screens.AnswerMessage(message);
                // The click handler is invoked by name. With the first section's node selected,
                // clearing empties that section's rectangle.
                Ui.Call(form, "btnClear_Click", form, System.EventArgs.Empty);
                first = setting.SectionList[0].Rect;
                tree.SelectedNode = tree.Nodes[1].Nodes[0];
                Screens.AnswerMessage(message);
                // With a part node of the second section selected, clearing empties only that
                // part. The first section's part stays at (20, 20, 10, 10).
                Ui.Call(form, "btnClear_Click", form, System.EventArgs.Empty);
                partCleared = setting.SectionList[1].PartRectList[0];
                partKept = setting.SectionList[0].PartRectList[0];

                tree.SelectedNode = tree.Nodes[1].Nodes[1];
                // Deleting the second part node of the second section leaves one part node under
                // it.
                Ui.Call(form, "btnDeleteArea_Click", form, System.EventArgs.Empty);
                nodesLeft = tree.Nodes[1].Nodes.Count;
            });
            Assert.Equal(new[] { 1, 2, 0 }, parts);
            Assert.Equal(Rectangle.Empty, first);
            Assert.Equal(Rectangle.Empty, partCleared);
            Assert.Equal(new Rectangle(20, 20, 10, 10), partKept);
            Assert.Equal(1, nodesLeft);
        }

        /// <summary>Mouse positions go through the zoom, so an edge may be off by a pixel or two.</summary>
        private static void AssertNear(Rectangle expected, Rectangle actual)
        {
            // X and Y may be off by 2, and the far edges by 3. For an expected (100, 200, 400,
            // 400), Right may lie anywhere in 497..503.
            Assert.InRange(actual.X, expected.X - 2, expected.X + 2);
            Assert.InRange(actual.Y, expected.Y - 2, expected.Y + 2);
            Assert.InRange(actual.Right, expected.Right - 3, expected.Right + 3);
            Assert.InRange(actual.Bottom, expected.Bottom - 3, expected.Bottom + 3);
        }
    }
}
