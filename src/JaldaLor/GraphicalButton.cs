/*
 * Draws a custom-painted push button and turns mouse input into an OnClickEvent that carries the
 * control id and the Shift/Ctrl state. Three flags drive it: bSelect picks the highlight colour,
 * bpush moves the face, text and icon by one pixel, and bLButtonDown decides whether a release
 * counts as a click. The mouse handlers only update these flags and call Invalidate.
 * GraphicalButton_Paint reads the flags on every repaint to choose the base colour, the optional
 * shadow bitmap, the border, the caption lines and the icon. TouchPanelMode moves selection from
 * hover (MouseEnter/MouseLeave) to press (MouseDown/MouseUp).
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion
namespace JaldaLor
{
    //-----------------------------------------------------------------------
    [ToolboxBitmap(typeof(Button))]
    [DefaultProperty("Caption")]
    [DefaultEvent("OnClickEvent")]
    public class GraphicalButton : GraphicalCtrlBaseImage, IButtonControl
    {
        // デリゲート宣言
        public delegate void EventHandlerButton(object sender, EventArgsButton e);
        // --イベントハンドラ--
        public class EventArgsButton : EventArgs
        {
            /// <summary>
            /// The click raised from MouseUp always passes false for Push, and it passes Shift and
            /// Ctrl as they are at release time.
            /// </summary>
            public EventArgsButton(int id, bool bPush, bool shift, bool ctrl)
            {
                this.ID = id;
                this.Push = bPush;

                this.Shift = shift;
                this.Ctrl = ctrl;
            }

            /* プロパティ */
            public int ID { get; set; }
            public bool Push { get; set; }

            public bool Shift { get; set; }
            public bool Ctrl { get; set; }
        }
        //-----------------------------------------------------------------------
        public GraphicalButton()
            : base()
        {
            InitializeComponent();
            this.ForeColor = System.Drawing.Color.White;
            this.BackColor = System.Drawing.Color.Transparent;
            // This font name is handed to every ZalratoDC created in Paint.
            _font_name = "HGCｺﾞｼｯｸE";

            // Double buffering reduces flicker, because Paint redraws the whole face, shadow and
            // text on every Invalidate.
            this.DoubleBuffered = true;
        }
        //-----------------------------------------------------------------------
        // OnClickイベント
        [Browsable(true)]
        [Category("○固有イベント")]
        [Description("OnClickEvent")]
        public event EventHandlerButton OnClickEvent;

        //-----------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphicalButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphicalButton";
            this.Size = new System.Drawing.Size(283, 86);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalButton_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalButton_MouseDown);
            this.MouseEnter += new System.EventHandler(this.GraphicalButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.GraphicalButton_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphicalButton_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalButton_MouseUp);
            this.ResumeLayout(false);

        }
        //-----------------------------------------------------------------------
        protected override void UpdateDrawData()
        {
            base.UpdateDrawData();
            // Drops the reference to the shadow bitmap after the base refresh; Paint builds a new
            // one whenever Shadow is on.
            this._bmpShadow = null;
        }
        //-----------------------------------------------------------------------
        // 描画反応
        private void GraphicalButton_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // tapR is 1 for the enLight gradation style and 0 otherwise, and is passed as the
            // second ZalratoDC argument.
            int tapR = 0;
            if (this.GradationStyle == GraphicalCtrlDefine.enumGradationStyle.enLight)
            {
                tapR = 1;
            }
            ZalratoDC tmp = new ZalratoDC(ref g, tapR, _font_name);
            // 状態別にベース色を決定
            Color c = new Color();
            // Base colour precedence is disabled, then selected, then the normal colour. A
            // disabled button is a grey matching BaseColor's brightness; for example, brightness
            // 0.5 gives (127,127,127).
            if (this.Enabled)
            {
                if (this.bSelect)
                {
                    c = this.SelectColor;
                }
                else
                {
                    c = this.CalcBaseColor();
                }
            }
            else
            {
                int tmpcol = (int)(BaseColor.GetBrightness() * 255);
                c = Color.FromArgb(tmpcol, tmpcol, tmpcol);
            }
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            // Integer division pulls the rectangle in by half the line width on each side. For
            // example, LineWidth 5 gives -2, so each side shrinks by 2 pixels.
            int lw = -LineWidth / 2;
            rect.Inflate(lw, lw);
            Rectangle rect2 = rect;
            // With Shadow on, the face shrinks by 10 pixels per side. When not pressed it also
            // sits 1 pixel up and left, so pressing moves it down and right onto rect2, which
            // stays fixed as the shadow outline.
            if (Shadow)
            {
                rect.Inflate(-10, -10);
                if (!bpush)
                {
                    rect.Offset(-1, -1);
                }
                rect2.Inflate(-10, -10);
                // The previous shadow bitmap is disposed and a new one is built on every paint.
                // Illumination uses a white glow and other styles a black shadow. It is drawn
                // first so the face covers it.
                _bmpShadow?.Dispose();
                if (GetStyle() == GraphicalCtrlDefine.enumStyle.Illumination)
                {
                    _bmpShadow = ZalratoDC.MakeRectShadowBitmap(this.Width - 1, this.Height - 1, rect2, this.BackColor, Color.White);
                }
                else
                {
                    _bmpShadow = ZalratoDC.MakeRectShadowBitmap(this.Width - 1, this.Height - 1, rect2, this.BackColor, Color.Black);
                }
                g.DrawImage(_bmpShadow, new Point(0, 0));
            }
            int r = GetCornerRoundSize();
            DrawBase(tmp, rect, c, r);
            // Illumination buttons get no border line.
            if (this.style != GraphicalCtrlDefine.enumStyle.Illumination)
            {
                DrawLine(tmp, rect, LineColor, LineWidth, r);
            }
            Rectangle textrect;
            // With an icon, the caption goes in a band across the bottom 20% of the whole control;
            // for example, height 86 gives y 68 and height 17. Without an icon, the caption fills
            // the face rectangle.
            if (_icon != null)
            {
                textrect = new Rectangle(0, (int)(this.Height * 0.8), this.Width, (int)(this.Height * 0.2));
            }
            else
            {
                textrect = rect;
            }
            // The text shadow position is taken before the press offset, so a pressed caption
            // lands exactly where its shadow was drawn.
            Rectangle shadowrect = textrect;
            shadowrect.Offset(1, 1);
            if (this.bpush)
            {
                textrect.Offset(1, 1);
            }
            Color textcolor = TextColor;
            if (!this.Enabled)
            {
                textcolor = Color.Gray;
            }
            List<string> seplist = new List<string>();
            // A ';' in Caption splits it into lines. Two or more parts divide the text rectangle
            // into one column of rows, with one part per row and each row getting its own shadow
            // rectangle.
            ZalratoStringManager.SepalateString(this.Caption, ";", seplist);
            if (seplist.Count > 1)
            {
                ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(textrect, 1, seplist.Count);
                for (int j = 0; j < seplist.Count; j++)
                {
                    Rectangle tsrrect = tsr.GetSeparateRect(0, j);
                    shadowrect = tsrrect;
                    shadowrect.Offset(1, 1);
                    // The black text shadow is drawn only for unlocked, enabled, non-Illumination
                    // buttons that have no icon and have TextShadow set. It is drawn before the
                    // text so the text sits on top.
                    if (_unlock && this.style != GraphicalCtrlDefine.enumStyle.Illumination && _icon == null && this.TextShadow && this.Enabled)
                    {
                        tmp.DrawText(shadowrect, seplist[j], this.FontSize, Color.Black, (int)TextAlign, false);
                    }
                    tmp.DrawText(tsrrect, seplist[j], this.FontSize, textcolor, (int)TextAlign, false);
                }
            }
            else
            {
                if (_unlock && this.style != GraphicalCtrlDefine.enumStyle.Illumination && _icon == null && this.TextShadow && this.Enabled)
                {
                    tmp.DrawText(shadowrect, Caption, this.FontSize, Color.Black, (int)TextAlign, false);
                }
                tmp.DrawText(textrect, Caption, this.FontSize, textcolor, (int)TextAlign, false);
            }
            if (_icon != null)
            {
                Rectangle irect = new Rectangle();
                // An icon with no caption fills the control minus a 4-pixel margin. Otherwise the
                // icon spans 10% to 90% of the width and 10% to 70% of the height, above the
                // caption band; for example, 283x86 gives (28, 8, 226, 51).
                if (this.Caption == "")
                {
                    irect = new Rectangle(4, 4, this.Width - 8, this.Height - 8);
                }
                else
                {
                    irect = new Rectangle((int)(this.Width * 0.1), (int)(this.Height * 0.1), (int)(this.Width * 0.8), (int)(this.Height * 0.6));
                }
                if (this.bpush)
                {
                    irect.Offset(1, 1);
                }
                g.DrawImage(_icon, irect.X, irect.Y, irect.Width, irect.Height);
            }
        }
        //-----------------------------------------------------------------------
        private void GraphicalButton_MouseEnter(object sender, EventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }
            // Hover highlighting applies only outside TouchPanelMode and only when CheckUnLock
            // returns true, but the repaint happens either way.
            if (!this.TouchPanelMode)
            {
                if (this.CheckUnLock())
                {
                    bSelect = true;
                }
                this.Invalidate();
            }
        }
        //-----------------------------------------------------------------------
        private void GraphicalButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }
            // In TouchPanelMode the highlight comes on at press time instead of on hover.
            if (this.TouchPanelMode)
            {
                if (this.CheckUnLock())
                {
                    this.bSelect = true;
                }
            }
            // bLButtonDown arms the click; MouseMove or MouseLeave disarm it if the pointer leaves
            // the control.
            this.bpush = true;
            bLButtonDown = true;
            this.Invalidate();
        }
        //-----------------------------------------------------------------------
        private void GraphicalButton_MouseMove(object sender, MouseEventArgs e)
        {
            // Leaving the client area cancels the click but keeps the pressed look until MouseUp.
            if (!this.ClientRectangle.Contains(e.Location))
            {
                bLButtonDown = false;
            }
        }
        //-----------------------------------------------------------------------
        private void GraphicalButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.bpush = false;
            if (this.TouchPanelMode)
            {
                this.bSelect = false;
            }
            this.Invalidate();
            // OnClickEvent fires only if the press is still armed at release. Shift and Ctrl are
            // read from ModifierKeys at this point, not at press time.
            if (this.bLButtonDown && OnClickEvent != null)
            {
                bool shift = (ModifierKeys & Keys.Shift) == Keys.Shift;
                bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
                EventArgsButton args = new EventArgsButton(this.id, false, shift, ctrl);
                OnClickEvent(this, args);
            }
            // Cleared on every release, so a later MouseUp without a new MouseDown raises nothing.
            bLButtonDown = false;
        }
        //-----------------------------------------------------------------------
        private void GraphicalButton_MouseLeave(object sender, EventArgs e)
        {
            // Outside TouchPanelMode the hover highlight ends here; in touch mode MouseUp clears
            // it instead.
            if (!this.TouchPanelMode)
            {
                bSelect = false;
                this.Invalidate();
            }
            bLButtonDown = false;
        }


        #region "IButtonControl の実装"
        //---.IButtonControl 実装
        private DialogResult myDialogResult;
        //---.DialogResult 取得／設定
        public DialogResult DialogResult
        {
            get
            {
                return myDialogResult;
            }
            set
            {
                // A value that is not a defined DialogResult member is ignored, and the previous
                // value is kept.
                if (Enum.IsDefined(typeof(System.Windows.Forms.DialogResult), value))
                {
                    myDialogResult = value;
                }
            }
        }
        //---.NotfyDefault メソッドの実装
        //プロパティ変更通知
        private bool IsDefault = false;
        public void NotifyDefault(bool value)
        {
            // Only stores the flag; no drawing here depends on it.
            if (IsDefault != value)
            {
                IsDefault = value;
            }
        }
        //---.PerformClick メソッドの実装
        public void PerformClick()
        {
            // Raises the standard Click event through OnClick, not OnClickEvent, and only when
            // CanSelect is true.
            if (CanSelect)
            {
                OnClick(EventArgs.Empty);
            }
        }
        #endregion


        /// <summary>
        /// True between MouseDown and MouseUp; Paint uses it to offset the face, caption and icon
        /// by one pixel.
        /// </summary>
        private bool bpush = false;
        /// <summary>
        /// When true, and the button is enabled, Paint uses SelectColor as the base colour.
        /// </summary>
        private bool bSelect = false;

        // 影用bitmap
        private Bitmap _bmpShadow = null;

        /// <summary>
        /// True while a press can still become a click.
        /// </summary>
        private bool bLButtonDown = false;

        #region Dispose 宣言
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The shadow bitmap is released only on explicit disposal.
            if (disposing)
            {
                _bmpShadow?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        //---------------------------------
        // デザイナ用
        private System.ComponentModel.IContainer components;
    }
}
