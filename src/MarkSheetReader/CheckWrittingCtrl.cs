/*
 * A Windows Forms user control that shows a title strip above a picture box. The picture box
 * displays a cloned bitmap, and its paint handler overlays a judgement mark: a red circle, a green
 * triangle numbered 1 to 3, or a red X. Clicking the picture advances the judgement while the
 * control is selected, repaints, focuses the picture and raises the click event with the control's
 * id. Key presses previewed on the control or on the picture box are forwarded through the key
 * event. The Title, Judge, Select and VisibleJudge setters invalidate, so each change appears on
 * the next paint.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using JaldaLor;

namespace MarkSheetReader
{
    public class CheckWrittingCtrl : GraphicalCtrlBase
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel;
        private PictureBox picWritting;
        private GraphicalStatic stTitle;

        private string _title = "";
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                dispTitle();
                Invalidate();
            }
        }


        /// <summary>
        /// Member order matters: paint numbers the triangle by its offset from Sankaku1, and a
        /// click advances by the underlying integer. Inserting a member changes both.
        /// </summary>
        public enum enJudge
        {
            Maru,
            Sankaku1,
            Sankaku2,
            Sankaku3,

            Batsu,
        }
        private enJudge _judge;
        public enJudge Judge 
        { 
            get { return _judge; }
            set
            {
                _judge = value;
                picWritting.Invalidate();
            }
        }

        /// <summary>
        /// Hides only the overlay mark; the bitmap still shows.
        /// </summary>
        private bool _bVisibleJudge = true;

        private bool _select;
        public bool Select
        {
            get { return _select; }
            set
            {
                _select = value;
                picWritting.Invalidate();
                Invalidate();
            }
        }
        /// <summary>
        /// Click cycling of the judgement happens only while Select is true.
        /// </summary>
        public void ToggleSelect()
        {
            Select = !Select;
            picWritting.Invalidate();
            Invalidate();
        }


        public class EventArgsCheckWritting : EventArgs
        {
            public EventArgsCheckWritting(int id, bool bPush, bool shift, bool ctrl)
            {
                ID = id;
                Push = bPush;
                Shift = shift;
                Ctrl = ctrl;
            }

            public int ID { get; set; }
            public bool Push { get; set; }
            public bool Shift { get; set; }
            public bool Ctrl { get; set; }
        }
        public delegate void EventHandlerCheckWritting(object sender, EventArgsCheckWritting e);
        /// <summary>
        /// Backing delegate, null with no subscribers, so it is tested before each raise.
        /// </summary>
        private EventHandlerCheckWritting _eventOnClickEvent;
        [Category("○固有イベント")]
        [Browsable(true)]
        [Description("OnClickEvent")]
        public event EventHandlerCheckWritting OnClickEvent
        {
            add { this._eventOnClickEvent += value; }
            remove { this._eventOnClickEvent -= value; }
        }



        public class EventArgsCheckWrittingKey : EventArgs
        {
            public EventArgsCheckWrittingKey(int id, Keys code)
            {
                ID = id;
                KeyCode = code;
            }

            public int ID { get; set; }
            public Keys KeyCode { get; set; }
        }
        public delegate void EventHandlerCheckWrittingKey(object sender, EventArgsCheckWrittingKey e);
        private EventHandlerCheckWrittingKey _eventOnKeyEvent;
        [Category("○固有イベント")]
        [Browsable(true)]
        [Description("OnKeyPress")]
        public event EventHandlerCheckWrittingKey OnKeyEvent
        {
            add { this._eventOnKeyEvent += value; }
            remove { this._eventOnKeyEvent -= value; }
        }


        /// <summary>
        /// Shows a clone, so the caller keeps ownership of the passed bitmap; a null bitmap shows
        /// none. The clone shown before is released.
        /// </summary>
        public void setBitmap(Bitmap bmp)
        {
            Image old = picWritting.Image;
            // The old image is disposed only after the new clone is assigned, so the picture box
            // never holds a disposed image. Update then repaints at once rather than waiting for
            // the message loop.
            picWritting.Image = (Bitmap)bmp?.Clone();
            old?.Dispose();
            picWritting.Update();
        }

        public PictureBox PictureBox
        {
            get { return picWritting; }
        }

        public bool VisibleJudge
        {
            get { return _bVisibleJudge; }
            set
            {
                _bVisibleJudge = value;
                picWritting.Invalidate();
                Invalidate();
            }
        }


        public CheckWrittingCtrl()
        {
            InitializeComponent();
            tableLayoutPanel.Dock = DockStyle.Fill;
            picWritting.Dock = DockStyle.Fill;
            stTitle.Dock = DockStyle.Fill;
            // Zoom replaces the StretchImage set in InitializeComponent, so the bitmap keeps its
            // aspect ratio.
            picWritting.SizeMode = PictureBoxSizeMode.Zoom;

            // Assigning the default still runs the setter's invalidation.
            VisibleJudge = true;
        }

        private void dispTitle()
        {
            stTitle.Caption = _title;
        }


        private void picWritting_Paint(object sender, PaintEventArgs e)
        {
            // sizeFix is the shorter side, so the mark fits a centred square. For 474x155 it is
            // 155, giving x = 237 - 77 = 160 and y = 0. Inflate then shrinks the square to
            // (162,2), 151x151.
            int sizeFix = picWritting.Width;
            if (picWritting.Width > picWritting.Height)
            {
                sizeFix = picWritting.Height;
            }

            Rectangle rect = new Rectangle(
                picWritting.Width / 2 - sizeFix / 2, 
                picWritting.Height / 2 - sizeFix / 2,
                sizeFix,
                sizeFix);
            rect.Inflate(-2, -2);

            Graphics g = e.Graphics;
            ZalratoDC tdc = new ZalratoDC(ref g);

            // The first point is repeated to close the outline, and the base sits 4 pixels above
            // the square's bottom.
            List<Point> triangle = new List<Point>();
            triangle.Add(new Point(rect.Left,  rect.Bottom-4));
            triangle.Add(new Point(rect.Right, rect.Bottom-4));
            triangle.Add(new Point(rect.Left + rect.Width / 2, rect.Top));
            triangle.Add(new Point(rect.Left, rect.Bottom-4));

            if(_bVisibleJudge)
            {
                int penWidth = 3;

                switch(_judge)
                {
                    case enJudge.Maru:
                        tdc.FrameCircle(rect, Color.Red, penWidth);
                        break;
                    case enJudge.Sankaku1:
                    case enJudge.Sankaku2:
                    case enJudge.Sankaku3:
                        tdc.Polygon(triangle, Color.Green, penWidth);
                        // Sankaku1 shows "1", Sankaku2 "2", Sankaku3 "3".
                        string dispNum = ((int)_judge - (int)enJudge.Sankaku1 + 1).ToString();
                        tdc.DrawText(rect, dispNum, 24, Color.Green);

                        break;
                    case enJudge.Batsu:
                        tdc.X(rect, Color.Red, penWidth);
                        break;
                }
            }
        }

        private void picWritting_MouseClick(object sender, MouseEventArgs e)
        {
            // When the control is not selected, the judgement stays unchanged, but the click event
            // is still raised.
            if (this.Select)
            {
                int judge = (int)_judge;
                // Wraps by the length ZalratoEnumTool reports for enJudge. The Judge setter is
                // bypassed here; the invalidate below does the repaint.
                judge = (judge + 1) % ZalratoEnumTool<enJudge>.GetEnumLength();
                _judge = (enJudge)judge;
            }

            picWritting.Invalidate();
            picWritting.Focus();


            if (_eventOnClickEvent != null)
            {
                // True only when Shift alone is held, so Shift+Ctrl gives false. Push and Ctrl are
                // always false from this handler.
                bool shift = (ModifierKeys == Keys.Shift);
                EventArgsCheckWritting argWritting = new EventArgsCheckWritting(this.id, false, shift, false);
                this._eventOnClickEvent(this, argWritting);
            }
        }

        /// <summary>
        /// Raised from both the control and the picture box, so subscribers get keys whichever of
        /// the two has focus.
        /// </summary>
        private void CheckWrittingCtrl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (this._eventOnKeyEvent != null)
            {
                EventArgsCheckWrittingKey eventArgKey = new EventArgsCheckWrittingKey(this.id, e.KeyCode);
                this._eventOnKeyEvent(this, eventArgKey);
            }
        }

        private void picWritting_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (this._eventOnKeyEvent != null)
            {
                EventArgsCheckWrittingKey eventArgKey = new EventArgsCheckWrittingKey(this.id, e.KeyCode);
                this._eventOnKeyEvent(this, eventArgKey);
            }
        }

        /// <summary>
        /// Also disposes the last clone that setBitmap left in the picture box, since this control
        /// owns it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                picWritting.Image?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 is a fixed 20-pixel title band and row 1 fills the rest with the picture. The
        /// sizes and locations set here are superseded by the Dock Fill settings in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.picWritting = new PictureBox();
            this.stTitle = new GraphicalStatic();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.picWritting)).BeginInit();
            this.SuspendLayout();

            this.tableLayoutPanel.BackColor = Color.White;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.picWritting, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.stTitle, 0, 0);
            this.tableLayoutPanel.Location = new Point(17, 3);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new Size(480, 191);
            this.tableLayoutPanel.TabIndex = 0;

            this.picWritting.Location = new Point(0, 20);
            this.picWritting.Margin = new Padding(0);
            this.picWritting.Name = "picWritting";
            this.picWritting.Size = new Size(474, 155);
            this.picWritting.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picWritting.TabIndex = 0;
            this.picWritting.TabStop = false;
            this.picWritting.Paint += new PaintEventHandler(this.picWritting_Paint);
            this.picWritting.MouseClick += new MouseEventHandler(this.picWritting_MouseClick);
            this.picWritting.PreviewKeyDown += new PreviewKeyDownEventHandler(this.picWritting_PreviewKeyDown);

            this.stTitle.Animation = false;
            this.stTitle.BackColor = Color.Transparent;
            this.stTitle.BaseColor = Color.DeepSkyBlue;
            this.stTitle.Blink = false;
            this.stTitle.BrightRate = 50;
            this.stTitle.Caption = "";
            this.stTitle.CornerRoundSize = 0;
            this.stTitle.DebugMode = false;
            this.stTitle.Emboss = false;
            this.stTitle.FontName = "HGCｺﾞｼｯｸE";
            this.stTitle.FontSize = 14;
            this.stTitle.ForeColor = Color.White;
            this.stTitle.GradationStyle = GraphicalCtrlDefine.enumGradationStyle.enDark;
            this.stTitle.Header = false;
            this.stTitle.HueRate = 100;
            this.stTitle.ID = -1;
            this.stTitle.Image = null;
            this.stTitle.LineColor = Color.Black;
            this.stTitle.LineWidth = 0;
            this.stTitle.Location = new Point(0, 0);
            this.stTitle.Margin = new Padding(0);
            this.stTitle.Name = "stTitle";
            this.stTitle.Orientation = GraphicalCtrlDefine.enumOrientation.enHorizon;
            this.stTitle.SelectColor = Color.SkyBlue;
            this.stTitle.Shadow = false;
            this.stTitle.Shape = GraphicalCtrlDefine.enumShape.Rectangle;
            this.stTitle.Size = new Size(474, 20);
            this.stTitle.Style = GraphicalCtrlDefine.enumStyle.GradiationX;
            this.stTitle.TabIndex = 1;
            this.stTitle.TextAlign = GraphicalCtrlDefine.enumTextAlign.enCenter;
            this.stTitle.TextColor = Color.White;
            this.stTitle.TextShadow = true;
            this.stTitle.TouchPanelMode = false;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "CheckWrittingCtrl";
            this.Size = new Size(519, 210);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.CheckWrittingCtrl_PreviewKeyDown);
            this.tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.picWritting)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
