/*
 * Base user control holding the appearance settings shared by derived graphical controls. It also
 * provides helpers that draw a body and a border through ZalratoDC. Property setters store the
 * value and call Invalidate. BaseColor, HueRate and BrightRate setters also call the virtual
 * UpdateDrawData so a subclass can rebuild cached drawing data first. A static unlock flag is set
 * once, by the first constructor, from DesignMode or ZalratoKey.CheckMacAddress, and a shared
 * stopwatch gives a 60 second window. While neither holds, GetStyle returns Flat and
 * GetCornerRoundSize returns 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace JaldaLor
{
    public class GraphicalCtrlBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shared by every instance; _check_unlock makes sure only the first constructor computes
        /// it.
        /// </summary>
        protected static bool _unlock = false;
        protected static bool _check_unlock = false;
        /// <summary>
        /// Shared across instances; Start on a Stopwatch that is already running has no effect, so
        /// time counts from the first construction.
        /// </summary>
        static protected Stopwatch _stopWatch = new Stopwatch();
        protected int id = -1;
        protected GraphicalCtrlDefine.enumStyle style = GraphicalCtrlDefine.enumStyle.GradiationY;
        /// <summary>
        /// Seconds the stopwatch allows full styling without the unlock flag; CheckUnLock
        /// multiplies it by 1000 to compare milliseconds.
        /// </summary>
        protected const int TimeLimitSec = 60;
        protected Color base_color = Color.Gray;
        protected Color select_color = Color.SkyBlue;
        /// <summary>
        /// Rate passed to the gradient fills in DrawBase for the GradiationX and GradiationY
        /// styles.
        /// </summary>
        protected const int GradationRate = 70;
        protected GraphicalCtrlDefine.enumGradationStyle gradation_style = GraphicalCtrlDefine.enumGradationStyle.enDark;
        protected int corner_round_size = 0;
        private Color line_color = Color.Black;
        int line_width = 1;
        protected GraphicalCtrlDefine.enumOrientation orientation = GraphicalCtrlDefine.enumOrientation.enVertical;

        protected GraphicalCtrlDefine.enumShape _shape = GraphicalCtrlDefine.enumShape.Rectangle;
        protected int _hueRate = 100;
        protected bool _shadow = false;
        private bool _touchPanelMode = false;
        /// <summary>
        /// Midpoint of the 0..100 BrightRate range, where CalcBaseColor leaves brightness
        /// unchanged; MakeIlluminationColor also uses it as an alpha value.
        /// </summary>
        private const int BrightRateZero = 50;
        protected int _brightRate = BrightRateZero;

        private bool _bAnimation = false;

        private System.ComponentModel.IContainer components;

        public GraphicalCtrlBase()
        {
            InitializeComponent();

            if (_check_unlock == false)
            {
                // Later instances skip this and reuse the stored result.
                _unlock = this.DesignMode || ZalratoKey.CheckMacAddress();
                _check_unlock = true;
            }
            {
                string[] orient_enums = Enum.GetNames(typeof(GraphicalCtrlDefine.enumOrientation));
            }
            _stopWatch.Start();
        }
        /// <summary>
        /// True when unlocked, or while the shared stopwatch reads under 60,000 ms.
        /// </summary>
        protected bool CheckUnLock()
        {
            bool ret = (_unlock || (_stopWatch.ElapsedMilliseconds < TimeLimitSec * 1000));
            return ret;
        }

        /// <summary>
        /// Scales each channel to 20 percent, e.g. (200,100,50) becomes (40,20,10). The
        /// three-channel FromArgb makes the result fully opaque whatever the input alpha.
        /// </summary>
        public Color GetLightFillColor(Color col)
        {
            int rate = 20;
            Color col_lig = Color.FromArgb(col.R * rate / 100, col.G * rate / 100, col.B * rate / 100);
            return col_lig;
        }

        /// <summary>
        /// Same scaling with a chosen percentage. A call with only a color binds to the overload
        /// above, since C# prefers the candidate that needs no omitted optional argument. A rate
        /// that pushes a channel past 255 makes FromArgb throw ArgumentException.
        /// </summary>
        public Color GetLightFillColor(Color col, int rate = 20)
        {
            Color col_lig = Color.FromArgb(col.R * rate / 100, col.G * rate / 100, col.B * rate / 100);
            {
                return col_lig;
            }
        }
        /// <summary>
        /// Copies through the virtual setters, so overrides and UpdateDrawData run as for a normal
        /// assignment. Shape, Shadow, HueRate, BrightRate and the other colors are not copied.
        /// </summary>
        public virtual void CopyProperty(GraphicalCtrlBase other)
        {
            this.Style = other.Style;
            this.BaseColor = other.BaseColor;
            this.LineWidth = other.LineWidth;
            this.CornerRoundSize = other.CornerRoundSize;
        }

        [Browsable(true)]
        [Description("DebugMode")]
        [Category("○固有パラメータ")]
        public virtual bool DebugMode { get; set; }

        [Browsable(true)]
        [Description("ID設定")]
        [Category("○固有パラメータ")]
        public virtual int ID
        {
            get { return id; }
            set
            {
                id = value;
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("表示方法を設定")]
        public virtual GraphicalCtrlDefine.enumStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                this.Invalidate();
            }
        }
        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("形状を設定")]
        public virtual GraphicalCtrlDefine.enumShape Shape
        {
            get { return _shape; }
            set
            {
                _shape = value;
                this.Invalidate();
            }
        }

        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("タッチパネル設定")]
        public bool TouchPanelMode
        {
            get { return _touchPanelMode; }
            set
            {
                _touchPanelMode = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("影を設定")]
        [Category("○固有パラメータ")]
        public virtual bool Shadow
        {
            get { return _shadow; }
            set
            {
                _shadow = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("グラデーションスタイルを設定")]
        [Category("○固有パラメータ")]
        public virtual GraphicalCtrlDefine.enumGradationStyle GradationStyle
        {
            get { return gradation_style; }
            set
            {
                gradation_style = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// DrawBase reads this rather than Style, so outside the unlock window every shape is
        /// filled flat.
        /// </summary>
        protected GraphicalCtrlDefine.enumStyle GetStyle()
        {
            GraphicalCtrlDefine.enumStyle ret;
            if (CheckUnLock() == false)
            {
                ret = GraphicalCtrlDefine.enumStyle.Flat;
            }
            else
            {
                ret = style;
            }
            return ret;
        }
        /// <summary>
        /// Hook for subclasses that cache drawing data. It is called after BaseColor, HueRate or
        /// BrightRate changes and before Invalidate. It does nothing here.
        /// </summary>
        protected virtual void UpdateDrawData()
        {

        }

       

        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("方向を設定(水平・垂直)")]
        public virtual GraphicalCtrlDefine.enumOrientation Orientation
        {
            get
            {
                return orientation;

            }
            set
            {
                orientation = value;
                this.Invalidate();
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
                UpdateDrawData();
                this.Invalidate();
            }
        }
        /// <summary>
        /// Derives the effective fill color. Transparent is returned as is. HueRate below 100
        /// scales saturation through ZalratoColor. BrightRate then moves each channel toward white
        /// above 50 or toward black below 50.
        /// </summary>
        public Color CalcBaseColor()
        {
            Color ret = new Color();
            if (BaseColor == Color.Transparent)
            {
                return BaseColor;
            }
            ZalratoColor bc = new ZalratoColor(BaseColor);

            if (HueRate < 100) bc.RateSaturation(HueRate);
            //  中間の50の時そのままの色。
            if (BrightRate == BrightRateZero)
            {
                ret = (Color)bc;
            }
            else
            {
                int red;
                int green;
                int blue;
                int rate;

                // Above the midpoint, each channel gains (BrightRate-50)/50 of its distance to
                // 255. For example, red 100 at BrightRate 75 gives 100 + 155*25/50 = 177 after
                // integer division, and BrightRate 100 gives white.
                if (BrightRate > BrightRateZero)
                {
                    int r_d = 255 - bc.GetRedValue();
                    int g_d = 255 - bc.GetGreenValue();
                    int b_d = 255 - bc.GetBlueValue();

                    rate = BrightRate - BrightRateZero;
                    red = (int)(bc.GetRedValue() + (r_d * rate / BrightRateZero));
                    green = (int)(bc.GetGreenValue() + (g_d * rate / BrightRateZero));
                    blue = (int)(bc.GetBlueValue() + (b_d * rate / BrightRateZero));
                }
                else
                {
                    // Below the midpoint, each channel is scaled by BrightRate/50. For example,
                    // red 100 at BrightRate 25 gives 100*25/50 = 50, and BrightRate 0 gives black.
                    rate = BrightRate;
                    red = (int)(bc.GetRedValue() * rate / BrightRateZero);
                    green = (int)(bc.GetGreenValue() * rate / BrightRateZero);
                    blue = (int)(bc.GetBlueValue() * rate / BrightRateZero);
                }
                // With both rates limited to 0..100 by their setters, neither branch can exceed
                // 255 for channels in 0..255; these caps bound the values before the byte casts.
                if (red > 255) red = 255;
                if (green > 255) green = 255;
                if (blue > 255) blue = 255;

                // The three-channel FromArgb drops BaseColor's alpha, so the result is opaque.
                ret = Color.FromArgb((byte)red, (byte)green, (byte)blue);
            }
            return ret;
        }
        [Description("彩度率")]
        [Category("○固有パラメータ")]
        [Browsable(true)]
        public virtual int HueRate
        {
            get { return _hueRate; }
            set
            {
                // Values outside 0..100 are ignored, keeping the old value and skipping
                // UpdateDrawData and the redraw.
                if (value > 100 || value < 0)
                {
                    return;
                }
                _hueRate = value;
                UpdateDrawData();
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [Description("明るさ率")]
        [Category("○固有パラメータ")]
        public virtual int BrightRate
        {
            get { return _brightRate; }
           
            set
            {
                // Same 0..100 guard as HueRate; rejected values leave the color unchanged.
                if (value > 100 || value < 0)
                {
                    return;
                }
                _brightRate = value;
                UpdateDrawData();
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("選択の色")]
        public virtual Color SelectColor
        {
            get { return select_color; }
            set
            {
                select_color = value;
                this.Invalidate();
            }
        }

        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("コーナーを丸くする")]
        public virtual int CornerRoundSize
        {
            get { return corner_round_size; }
            set
            {
                corner_round_size = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Returns the set radius only while CheckUnLock holds; otherwise the result is 0 and
        /// corners stay square.
        /// </summary>
        protected int GetCornerRoundSize()
        {
            int ret = 0;
            if (CheckUnLock())
            {
                ret = corner_round_size;
            }
            else
            {
                ret = 0;
            }
            return ret;
        }



        
        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("ボーダーの色")]
        public virtual Color LineColor
        {
            get { return line_color; }
            set
            {
                line_color = value;
                this.Invalidate();
            }
        }
        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("ラインの太さ")]
        public virtual int LineWidth
        {
            get { return line_width; }
            set
            {
                line_width = value;
                this.Invalidate();
            }
        }
        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("アニメーション")]
        public virtual bool Animation
        {
            get { return _bAnimation; }
            set
            {
                _bAnimation = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A width of 0 draws nothing. For Rectangle the frame uses the passed color and
        /// corner_size; the Ellipse frame takes no corner size.
        /// </summary>
        public void DrawLine(ZalratoDC dc, Rectangle rect, Color color, int LineWidth, int corner_size)
        {
            if (LineWidth == 0)
            {
                return;
            }
            switch (this._shape)
            {
                case GraphicalCtrlDefine.enumShape.Rectangle:
                    dc.FrameRect(rect, color, LineWidth, corner_size);
                    break;
                case GraphicalCtrlDefine.enumShape.Ellipse:
                    dc.FrameCircle(rect, LineColor, LineWidth);
                    break;
            }

        }
        /// <summary>
        /// Shorthand that rounds every corner.
        /// </summary>
        public void DrawBase(ZalratoDC dc, Rectangle rect, Color color, int corner_size)
        {
            ZalratoDC.enRoundCornerType rounventype = ZalratoDC.enRoundCornerType.All;
            this.DrawBase(dc, rect, color, corner_size, rounventype);
        }
        /// <summary>
        /// Chooses a fill first by shape and then by GetStyle. corner_size and round_flag reach
        /// only the rectangle fills. Any style not handled in a case draws nothing.
        /// </summary>
        public void DrawBase(ZalratoDC dc, Rectangle rect, Color color, int corner_size,
            ZalratoDC.enRoundCornerType round_flag=ZalratoDC.enRoundCornerType.All)
        {

            switch (_shape)
            {
                case GraphicalCtrlDefine.enumShape.Rectangle:
                    {
                        GraphicalCtrlDefine.enumStyle style = GetStyle();
                        switch (style)
                        {
                            case (GraphicalCtrlDefine.enumStyle.Flat):
                                dc.FillRect(rect, color, corner_size, round_flag);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.GradiationX):
                                dc.FillRectangleGradiationX(rect, color, GradationRate, corner_size, round_flag);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.GradiationY):
                                dc.FillRectangleGradiationY(rect, color, GradationRate, corner_size, round_flag);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.Illumination):
                                {
                                    // Fills with the color at alpha 50 from MakeIlluminationColor,
                                    // then frames the same rectangle at width 2 in the full color.
                                    Color ill_col = MakeIlluminationColor(color);
                                    dc.FillRect(rect, ill_col, corner_size, round_flag);
                                    dc.FrameRect(rect, color, 2, corner_size, round_flag);
                                }
                                break;
                            case (GraphicalCtrlDefine.enumStyle.Metalick):
                                {
                                    // Draws a vertical gradient at rate 50 over the whole
                                    // rectangle, then a horizontal gradient at rate 20 over the
                                    // lower half, rounded only at the bottom. With height 41, that
                                    // lower half starts at Top+20 and is 20 high.
                                    int bright = 50;
                                    int rate = 20;
                                    dc.FillRectangleGradiationY(rect, color, bright, corner_size, round_flag);
                                    Rectangle rect_t = new Rectangle(rect.Left, rect.Top + rect.Height / 2, rect.Width,
                                        rect.Height / 2);
                                    dc.FillRectangleGradiationX(rect_t, color, rate, corner_size, ZalratoDC.enRoundCornerType.BottomOnly);
                                }
                                break;

                        }
                    }
                    break;
                case GraphicalCtrlDefine.enumShape.Ellipse:
                    {
                        GraphicalCtrlDefine.enumStyle style = GetStyle();
                        switch (style)
                        {
                            case (GraphicalCtrlDefine.enumStyle.Flat):
                                dc.FillCircle(rect, color);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.GradiationX):
                                dc.FillCircleGradiationX(rect, color, GradationRate);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.GradiationY):
                                dc.FillCircleGradiationY(rect, color, GradationRate);
                                break;
                            case (GraphicalCtrlDefine.enumStyle.Illumination):
                                {
                                    // For ellipses this style only frames at LineWidth, with no
                                    // fill.
                                    dc.FrameCircle(rect, color, LineWidth);
                                }
                                break;
                            case (GraphicalCtrlDefine.enumStyle.Metalick):
                                {
                                    int bright = 50;
                                    int rate = 20;
                                    // Same two-layer pattern as the rectangle case, with the lower
                                    // half filled by FillHalfCircleGradiationX.
                                    dc.FillCircleGradiationY(rect, color, bright);
                                    Rectangle rect_t = new Rectangle(rect.Left, rect.Top + rect.Height / 2, rect.Width,
                                        rect.Height / 2);
                                    dc.FillHalfCircleGradiationX(rect_t, color, rate, 1);
                                }
                                break;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Keeps the RGB of the input and sets alpha to 50 of 255, about 20 percent opacity.
        /// </summary>
        protected Color MakeIlluminationColor(Color base_color)
        {
            Color ret = Color.FromArgb(BrightRateZero, base_color);
            return ret;
        }
        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base control
        /// release the rest.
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
