using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
    /// <summary>
    /// Owner-drawn label: the base shape in the control's style, its outline, then the image or
    /// the caption. Header, Blink and Emboss are kept as the designers set them; no form turns
    /// them on, and they change nothing in the drawing.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    [DefaultProperty("Caption")]
    public class GraphicalStatic : GraphicalCtrlBaseImage
    {
        [Browsable(true)]
        [Category("○固有パラメータ")]
        public bool Header { get; set; }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        public bool Blink { get; set; }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        public bool Emboss { get; set; }

        public GraphicalStatic()
        {
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(this.GraphicalStatic_Paint);
        }

        private void GraphicalStatic_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int tapR = (this.GradationStyle == GraphicalCtrlDefine.enumGradationStyle.enLight) ? 1 : 0;
            ZalratoDC dc = new ZalratoDC(ref g, tapR, _font_name);
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            int r = GetCornerRoundSize();
            if (BaseColor != Color.Transparent)
            {
                DrawBase(dc, rect, CalcBaseColor(), r);
            }
            DrawLine(dc, rect, LineColor, LineWidth, r);
            if (_icon != null)
            {
                g.DrawImage(_icon, rect.X, rect.Y, rect.Width, rect.Height);
            }
            DrawCaption(dc, rect, Caption, TextColor);
        }
    }
}
