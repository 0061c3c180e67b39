/*
 * Provides a base form that applies one shared, static style to its graphical controls, lets the
 * user drag the window with the left button, and can close the form when it is flung quickly. The
 * static setters only store values shared by every instance, and the virtual SetStyle later copies
 * them onto the form and its direct children, so the setters must run before SetStyle. The
 * constructor routes mouse events from background and static controls to the form's own drag
 * handlers. A shared stopwatch and a one-time key check feed CheckUnLock.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace JaldaLor {
    public partial class ZalratoFormBase : Form {
        private Point _startPos = new Point() ;
        private Point _startWindowLocation = new Point();

        /// <summary>
        /// Static, so the key check runs once per process and every form instance shares its
        /// result.
        /// </summary>
        protected static bool _unlock = false;
        protected static bool _check_unlock = false;
        /// <summary>
        /// Each constructor calls Start, but Start does nothing on a Stopwatch that is already
        /// running, so the timing starts from the first form created.
        /// </summary>
        protected static Stopwatch _stopWatch = new Stopwatch();

        [Browsable(true), Description( "スライドしてフォームが閉じる"), Category("○固有パラメータ")]
        public bool SlideOut { get; set; }

        [Category("○固有パラメータ"), Browsable(true), Description( "ボーダーのライン太さ")]
        public int BoarderWidth { get; set; }

        protected const int TimeLimitSec = 60;
        protected static GraphicalCtrlDefine.enumStyle _style = GraphicalCtrlDefine.enumStyle.Flat;
        private static int _opacity = 100;
        private static Color _backColor = Color.Black;
        private static Color _ctrlBaesColor = Color.Gray;
        private static Color _lineColor = Color.White;
        private static Color _foreColor = Color.Black;
        private static Color _textColor = Color.White;
        private static int _cornerRoundSize = 5;

        private Stopwatch _sw = new Stopwatch();
        private bool _bLeftButton;

        public ZalratoFormBase() {
            InitializeComponent();
            SetEventHandler(this);        //各コントロールにイベントハンドラをセットする

            if( !_check_unlock ) { //解除されているのか確認
                // In design mode the key check is skipped by short-circuit and the form counts as
                // unlocked.
                _unlock = DesignMode || ZalratoKey.CheckMacAddress();
                _check_unlock = true;
            }

            _stopWatch.Start();

            SlideOut = false;
            BoarderWidth = 1;
        }

        //StyleクラスプロパティによるStyleを設定
        public virtual void SetStyle() {
            // _opacity is a percentage, so 80 becomes 0.8.
            this.Opacity = _opacity / 100.0;
            this.BackColor = _backColor;
            // Only direct children are styled, and controls nested inside containers are not
            // visited.
            foreach( Control ctrl in Controls ) {
                if( ctrl is GraphicalCtrlBase ) {
                    GraphicalCtrlBase gctrl = (GraphicalCtrlBase)ctrl;
                    gctrl.Style = _style;
                    gctrl.BaseColor = _ctrlBaesColor;
                    gctrl.LineColor = _lineColor;
                    if( ctrl is GraphicalButton ) {
                        gctrl.CornerRoundSize = _cornerRoundSize;
                    }

                    if( ctrl is GraphicalCtrlBaseText ) {
                        GraphicalCtrlBaseText gctrlBT = (GraphicalCtrlBaseText)ctrl;
                        gctrlBT.TextColor = _textColor;
                    }
                }
            }
        }

        public static void SetStyle(GraphicalCtrlDefine.enumStyle style) {
            _style = style;
        }
        public static void SetOpacity(int val) {
            // Values of 100 or more are ignored and the previous percentage is kept.
            if( val < 100 ) {
                _opacity = val;
            }
        }
        public static void SetBackColor(Color col) {
            _backColor = col;
        }
        public static void SetCtrlBaseColor(Color col) {
            _ctrlBaesColor = col;
        }
        public static void SetLineColor(Color col) {
            _lineColor = col;
        }
        public static void SetForeColor(Color col) {
            _foreColor = col;
        }
        public static void SetTextColor(Color col) {
            _textColor = col;
        }
        public static void SetCornerRoundSize( int val ) {
            _cornerRoundSize = val;
        }

        protected bool CheckUnLock() {
            bool ret;
            // Returns true when unlocked, or while fewer than 60000 ms have passed on the shared
            // stopwatch. For example, at 59999 ms it returns true, and at 60000 ms it returns
            // false unless unlocked.
            ret = _unlock || _stopWatch.ElapsedMilliseconds < TimeLimitSec * 1000;
            return ret;
        }

        //任意のコントロール内のコントロールのtextに翻訳をかける
        protected void TranslateControlText( Control objControl ) {
            // Only direct children are translated, and nested controls are left unchanged.
            if( objControl.Controls.Count > 0 ) {
                foreach( Control ctrl in objControl.Controls ) {
                    // IsSubclassOf is false for GraphicalCtrlBaseText itself, so a control of
                    // exactly that type falls through to the Text branch.
                    if( ctrl.GetType().IsSubclassOf( typeof( GraphicalCtrlBaseText ) ) ) {
                        GraphicalCtrlBaseText ctrl2 = (GraphicalCtrlBaseText)ctrl;
                        // Empty captions are skipped so they are never passed to the translator.
                        if( ctrl2.Caption != "" ) {
                            ctrl2.Caption = ZalratoTranslator.Translate( ctrl2.Caption );
                        }
                    } else {
                        if( ctrl.Text != "" ) {
                            ctrl.Text = ZalratoTranslator.Translate( ctrl.Text );
                        }
                    }
                }
            }
        }

        //任意のコントロールとすべてのサブコントロールにハンドラをセットする
        protected void SetEventHandler( Control objControl ) {
            // The designer already wires the form's own events, so only descendants get forwarding
            // handlers.
            if( objControl != this ) { //Form自身以外のコントロールにハンドラをセットする
                // The match is on exact type, so subclasses of these two types are not wired.
                // Their events call the form's On methods, which raise the form's mouse events and
                // so drive the drag handlers below.
                if( ( objControl.GetType() == typeof( GraphicalStatic ) ) ||
                   ( objControl.GetType() == typeof( GraphicalBackground) ) ) {
                    objControl.MouseDown += (sender, e) => OnMouseDown( e );
                    objControl.MouseMove += (sender, e) => OnMouseMove( e );
                    objControl.MouseUp += (sender, e) => OnMouseUp( e );
                }
            }

            // Recursion covers the whole control tree below the given control.
            if( objControl.Controls.Count > 0 ) {
                foreach( Control ctrl in objControl.Controls ) {
                    SetEventHandler( ctrl );
                }
            }
        }


        //マウス　ハンドリング
        protected void ZalratoFormBase_MouseDown( object sender, MouseEventArgs e ) {
            if( e.Button == MouseButtons.Left ) {
                _bLeftButton = true;
                // Screen coordinates are stored because events forwarded from a child carry
                // coordinates relative to that child.
                _startPos = MousePosition;
                _startWindowLocation = Location;

                _sw.Reset(); //マウススピード測定用
                _sw.Start();
            }
        }
        protected void ZalratoFormBase_MouseMove( object sender, MouseEventArgs e ) {
            if( _bLeftButton ) {
                int dx, dy;
                dx = MousePosition.X - _startPos.X;
                dy = MousePosition.Y - _startPos.Y;
                // For example, if the mouse moves from (500,300) to (530,280) and the window
                // started at (100,100), the new location is (130,80).
                this.Location = new Point( _startWindowLocation.X + dx, _startWindowLocation.Y + dy );
            }
        }
        protected void ZalratoFormBase_MouseUp( object sender, MouseEventArgs e ) {
            if( _bLeftButton ) {
                // Speed is the window's displacement over the whole press time. For example, 300
                // px in 100 ms gives 3000 px/s, which is above the 2000 threshold.
                double dist = ZalratoMeasure.GetDist( this.Location, _startWindowLocation );
                double speed = ( dist / _sw.ElapsedMilliseconds ) * 1000;

                if( ( speed > 2000 ) && ( SlideOut == true ) ) {//2000ピクセル/秒以上ならフォームを閉じる
                    // Cancel is set before Close, so a ShowDialog caller sees the flung form as
                    // cancelled.
                    base.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            // Cleared on any button release, so later moves no longer drag the window.
            _bLeftButton = false;
        }

        private void ZalratoFormBase_Paint( object sender, PaintEventArgs e ) {
            Graphics g;
            g = e.Graphics;
            ZalratoDC dc = new ZalratoDC( ref g );
            if( this.FormBorderStyle == FormBorderStyle.None ) {
                // Subtracting one from the width and height keeps the right and bottom frame lines
                // inside the drawable area.
                Rectangle rcWindow = new Rectangle( 0, 0, Width - 1, Height - 1 );
                dc.FrameRect( rcWindow, this.ForeColor, BoarderWidth );
            }
        }
    }
}
