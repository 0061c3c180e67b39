/*
 * Paints a user control's background in one of several patterns chosen by Style, using BaseColor.
 * Each property setter stores its value and calls Invalidate so the Paint handler redraws.
 * BaseColor, ShadowSize and Style setters, and the Resize handler, also rebuild the cached shadow
 * bitmap through UpdateDrawData before redrawing. Paint draws the Image property stretched over
 * the control when one is set. Otherwise it switches on Style and draws either the cached bitmap
 * or a pattern through a ZalratoDC wrapped around the event's Graphics. The ParentControlDesigner
 * attribute lets the control hold child controls in the Windows Forms designer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO.Pipes;
using System.ComponentModel.Design;

namespace JaldaLor
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design",
        typeof(System.ComponentModel.Design.IDesigner))]
    public class GraphicalBackground : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Texter and Shadow both draw the cached bitmap. Dot, LinesHor, LinesVer and Check space
        /// their pattern by Pitch. GradationX and GradationY fill with a fixed rate of 80.
        /// </summary>
        public enum enumBackgroundStyle
        {
            Flat,
            Texter,
            Shadow,
            Dot,
            LinesHor,
            LinesVer,
            Check,
            GradationX,
            GradationY,
        };

        /// <summary>
        /// Built by MakeBitmap at the control's size at build time; each rebuild disposes the old
        /// bitmap before replacing it.
        /// </summary>
        Bitmap _bmp;
        private System.ComponentModel.IContainer components;

        protected Color base_color = Color.Gray;
        private int _shadowSize = 5;
        private int _lineWidth = 1;
        private int _pitch = 10;
        protected enumBackgroundStyle _style = enumBackgroundStyle.Flat;
        protected Bitmap _image = null;
        /// <summary>
        /// When non-null, Paint draws only this image and ignores Style and the other settings.
        /// </summary>
        [Description("背景画像を設定")]
        [Browsable(true)]
        [Category("○固有パラメータ")]
        public Bitmap Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                if (_image != null)
                {
                    // MakeTransparent alters the assigned Bitmap itself, so black pixels also
                    // become transparent in the caller's object; assigning null returns painting
                    // to Style.
                    _image.MakeTransparent(Color.Black);
                }
            }
        }


        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("ベースの色")]
        public virtual Color BaseColor
        {
            get { return base_color; }
            set
            {
                base_color = value;
                // BaseColor is baked into the cached bitmap, so the bitmap is rebuilt before the
                // redraw is requested.
                UpdateDrawData();
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("影のサイズ")]
        public int ShadowSize
        {
            get { return _shadowSize; }
            set
            {
                _shadowSize = value;
                UpdateDrawData();
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("線の幅")]
        public int LineWidth
        {
            get { return _lineWidth; }
            set
            {
                _lineWidth = value;
                // Read only by Paint, so no bitmap rebuild is needed.
                this.Invalidate();
            }
        }
        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("線のピッチ")]
        public int Pitch
        {
            get { return _pitch; }
            set
            {
                // A pitch below 1 would never advance the pattern loops in Paint.
                _pitch = Math.Max(1, value);
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("スタイル")]
        public enumBackgroundStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                UpdateDrawData();
                this.Invalidate();
            }
        }
        public GraphicalBackground()
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            // Builds the cache at the designer default size so Paint has a bitmap before any
            // Resize event; setting Size in InitializeComponent happens before the Resize handler
            // is attached.
            MakeBitmap();
        }
        void UpdateDrawData()
        {
            MakeBitmap();
        }

        /// <summary>
        /// Shrinks the full rectangle by 10 on each side: at the default 226x213 the inner
        /// rectangle starts at (10,10) and is 206x193. The shadow bitmap is built at the full
        /// control size from that inner rectangle, BaseColor and black.
        /// </summary>
        void MakeBitmap()
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            {
                if (_bmp != null) _bmp.Dispose();

                Rectangle inner_rect = rect;
                inner_rect.Inflate(-10, -10);
                _bmp = ZalratoDC.MakeRectShadowBitmap(this.Width, this.Height, inner_rect, BaseColor, Color.Black);
            }
        }
        /// <summary>
        /// Clamps to 0..255, e.g. 300 gives 255 and -5 gives 0.
        /// </summary>
        int limitValue(int val)
        {
            int ret = val;
            if (ret < 0) ret = 0;
            if (ret > 255) ret = 255;
            return ret;
        }
        private void GraphicalBackground_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ZalratoDC dc = new ZalratoDC(ref g);

            // One pixel smaller than the client area so lines drawn at rect.Right and rect.Bottom
            // fall on the last pixel column and row; a 226x213 control gives Right 225 and Bottom
            // 212.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

            if (_image != null)
            {
                g.DrawImage(_image, rect.X, rect.Y, rect.Width, rect.Height);
                // Returning here skips the Style switch entirely.
                return;
            }

            switch (this.Style)
            {
                case enumBackgroundStyle.Flat:
                    dc.FillRect(rect, BaseColor);
                    break;
                case enumBackgroundStyle.Texter:
                case enumBackgroundStyle.Shadow:
                    {
                        // Drawn at the origin without scaling, so it matches the control only
                        // after MakeBitmap has run at the current size.
                        g.DrawImage(_bmp, new Point(0, 0));
                    }
                    break;
                case enumBackgroundStyle.Dot:
                    {
                        int pitch = Pitch;
                        int line_width = this.LineWidth;
                        // Insets the grid by one pitch on each side: with pitch 10 on the 225x212
                        // rectangle, the grid becomes (10,10) to (215,202), so centers run 10, 20
                        // … 210 across and 10 … 200 down.
                        rect.Inflate(-pitch, -pitch);
                      
                        // Pitch is at least 1, so x and y always advance.
                        for (int y = rect.Top; y < rect.Bottom; y += pitch)
                        {
                            for (int x = rect.Left; x < rect.Right; x += pitch)
                            {
                                Point cp = new Point(x, y);
                                // LineWidth is the size argument for every dot.
                                dc.FillCircle(cp, line_width, BaseColor);
                            }
                        }
                    }
                    break;
                case enumBackgroundStyle.LinesHor:
                    {
                        int pitch = Pitch;
                        int line_width = this.LineWidth;
                        // Starts at the top edge, so the first line is at y=0, then every pitch
                        // pixels while below rect.Bottom.
                        for (int y = rect.Top; y < rect.Bottom; y += pitch)
                        {
                            {
                                Point p1 = new Point(rect.Left, y);
                                Point p2 = new Point(rect.Right, y);
                                dc.Line(p1, p2, BaseColor, line_width);
                            }
                        }
                    }
                    break;
                case enumBackgroundStyle.LinesVer:
                    {
                        int pitch = Pitch;
                        int line_width = this.LineWidth;
                        // Same stepping as LinesHor, but across x from the left edge.
                        for (int x = rect.Left; x < rect.Right; x += pitch)
                        {
                            {
                                Point p1 = new Point(x, rect.Top);
                                Point p2 = new Point(x, rect.Bottom);
                                dc.Line(p1, p2, BaseColor, line_width);
                            }
                        }
                    }
                    break;
                
                case enumBackgroundStyle.Check:
                    {
                        int pitch = this.Pitch;
                        int line_width = this.LineWidth;
                        // Row and column counters decide the colour by parity. A cell gets
                        // BaseColor when both counts are even or both odd, and white otherwise:
                        // (0,0) BaseColor, (1,0) white, (1,1) BaseColor.
                        int divY = 0;
                        for (int y = rect.Top; y < rect.Bottom; y += pitch)
                        {
                            int divX = 0;
                            for (int x = rect.Left; x < rect.Right; x += pitch)
                            {
                                // Cells are pitch-square; cells in the last row or column may
                                // reach past rect.
                                Rectangle kei = new Rectangle(x, y, pitch, pitch);

                                bool bo = false;
                                if (divY % 2 == 0)
                                {
                                    bo = divX % 2 == 0;
                                }
                                else
                                {
                                    bo = divX % 2 == 1;
                                }
                                Color fillcol = this.BaseColor;
                                if (bo == false)
                                {
                                    fillcol = Color.White;
                                }
                                dc.FillRect(kei, fillcol);

                                divX++;
                            }
                            divY++;
                        }
                    }
                    break;
                
                case enumBackgroundStyle.GradationX:
                    // Both gradient styles pass a fixed rate of 80 rather than a property value.
                    dc.FillRectangleGradiationX(rect,this.BaseColor, 80);
                    break;
                case enumBackgroundStyle.GradationY:
                    dc.FillRectangleGradiationY(rect, this.BaseColor, 80);
                    break;
            }
        }

        private void GraphicalBackground_Resize(object sender, EventArgs e)
        {
            // Rebuilds the bitmap at the new size so Texter and Shadow match the control's new
            // dimensions.
            UpdateDrawData();
            this.Invalidate();
        }

        

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphicalBackground
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphicalBackground";
            this.Size = new System.Drawing.Size(226, 213);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalBackground_Paint);
            this.Resize += new System.EventHandler(this.GraphicalBackground_Resize);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
