/*
 * Adds text to the GraphicalCtrlBase controls: GraphicalCtrlBaseText keeps a caption with its font
 * name, size, colour, shadow flag and alignment, and GraphicalCtrlBaseImage adds a bitmap on top
 * of that. Every property setter in this file stores the value and then calls Invalidate, so a
 * change shows at the next paint. Subclasses draw text through DrawCaption from their own Paint
 * handlers, passing the ZalratoDC they built, and the alignment enum reaches DrawText as an int.
 */
using System.ComponentModel;
using System.Drawing;

namespace JaldaLor
{
    /// <summary>
    /// A GraphicalCtrlBase with a caption and the font and colour it is drawn in.
    /// </summary>
    public class GraphicalCtrlBaseText : GraphicalCtrlBase
    {
        /// <summary>
        /// Protected because the subclasses pass it straight to the ZalratoDC constructor when they
        /// paint; the FontName property reads and writes this same field.
        /// </summary>
        protected string _font_name = "ＭＳ ゴシック";
        private string _caption = "";
        private Color _textColor = Color.White;
        private int _fontSize = 12;
        private bool _textShadow = false;
        private GraphicalCtrlDefine.enumTextAlign _textAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("表示文字列")]
        public virtual string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("文字の色")]
        public virtual Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("文字の大きさ")]
        public virtual int FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("フォント名")]
        public virtual string FontName
        {
            get { return _font_name; }
            set
            {
                _font_name = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("文字の影")]
        public virtual bool TextShadow
        {
            get { return _textShadow; }
            set
            {
                _textShadow = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("文字詰を設定")]
        public virtual GraphicalCtrlDefine.enumTextAlign TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws the caption in rect with the control's font, colour and alignment, with a black
        /// copy one pixel down and right under it when TextShadow is on.
        /// </summary>
        protected void DrawCaption(ZalratoDC dc, Rectangle rect, string text, Color color)
        {
            // The shadow is drawn first so the caption drawn next lies over it, leaving only the
            // one-pixel offset edge visible.
            if (TextShadow)
            {
                // Rectangle is a struct, so shadowrect is a copy and Offset leaves rect unchanged
                // for the main draw.
                Rectangle shadowrect = rect;
                shadowrect.Offset(1, 1);
                dc.DrawText(shadowrect, text, FontSize, Color.Black, (int)TextAlign, false);
            }
            dc.DrawText(rect, text, FontSize, color, (int)TextAlign, false);
        }
    }

    /// <summary>
    /// A GraphicalCtrlBaseText with an image.
    /// </summary>
    public class GraphicalCtrlBaseImage : GraphicalCtrlBaseText
    {
        /// <summary>
        /// May stay null; GraphicalStatic draws the image only when one is set.
        /// </summary>
        protected Bitmap _icon = null;

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("表示画像")]
        public virtual Bitmap Image
        {
            get { return _icon; }
            set
            {
                _icon = value;
                this.Invalidate();
            }
        }
    }
}
