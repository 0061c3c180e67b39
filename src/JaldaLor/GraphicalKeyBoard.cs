/*
 * Draws an on-screen keyboard as a grid of keys and reports each released key's label through
 * OnKeyEvent. KeyBoardType picks one of three label tables (alphabet, hiragana, flick), and
 * _bShiftKey picks the shifted twin for the first two. Every handler rebuilds the grid with
 * ZalratoSeparatableRectangle from the control size and the table dimensions, so no layout is
 * stored. A press is tracked in _bPush, _PushButtonX and _PushButtonY: MouseDown records the cell,
 * MouseMove cancels the press if the pointer leaves that cell, and MouseUp either toggles shift or
 * sends the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaLor
{
    public class GraphicalKeyBoard : GraphicalCtrlBaseText
    {
        public enum enKeyBoardType
        {
            Alphabet=0,
            hiragana=1,
            Flick=2,
        }
        // ダイアログ用
        public class EventArgsUser : EventArgs
        {
            string pressKey = "";

            public EventArgsUser()
            {
            }

            public string PressKey
            {
                get { return pressKey; }
                set { pressKey = value; }
            }
        }
        /// <summary>
        /// Receives the released key's label, which can be an empty string for a blank cell or a
        /// command label such as Back.
        /// </summary>
        public delegate void GraphicalKeyBoard_OnKeyDown(string str);
        /// <summary>
        /// Holds the label most recently sent by MouseUp.
        /// </summary>
        public string _presskey= "";
        /// <summary>
        /// Tables are indexed [column, row]. Each inner brace list is one column read top to
        /// bottom, so the 11x4 alphabet table shows 11 columns and 4 rows.
        /// </summary>
        string[,] stringArray; 
        string[,] stringArrayShift;
        string[,] stringArrayKana;
        string[,] stringArrayKanaShift;
        string[,] stringArrayFlick;
        string[,] stringArrayFlickShift;


        // シフトキーを押したことを記憶
        public bool _bShiftKey = false;

        /// <summary>
        /// _bPush is true while a press is live, and _PushButtonX/_PushButtonY hold its column and
        /// row so that DrawKey can colour that cell.
        /// </summary>
        bool _bPush = false;
        int _PushButtonX = 0;
        int _PushButtonY = 0;
        
        private enKeyBoardType _keyBoardType;

        [Description("値が変更された")]
        [Browsable(true)]
        [Category("○固有イベント")]
        public event GraphicalKeyBoard_OnKeyDown OnKeyEvent;

        // キーボードタイプ
        [Browsable(true)]
        [Description("キーボードタイプ")]
        [Category("○固有パラメータ")]
        public enKeyBoardType KeyBoardType
        {
            set
            {
                _keyBoardType = value;
                // Changing the layout repaints the whole grid. _bShiftKey keeps its value across
                // the change.
                this.Invalidate();
            }
            get { return _keyBoardType; }
        }

        public GraphicalKeyBoard()
            : base()
        {
            InitializeComponent();
            // Column 0, row 3 holds shift, which is where DrawKeyBoardAlphabet and MouseUp look
            // for the shift key.
            stringArray = new string[,] {{"1","q","a","shift"},
                                        {"2","w","s","z"},
                                        {"3","e","d","x"},
                                        {"4","r","f","c"},
                                        {"5","t","g","v"},
                                        {"6","y","h","b"},
                                        {"7","u","j","n"},
                                        {"8","i","k","m"},
                                        {"9","o","l","<<"},
                                        {"0","p","(",">>"},
                                        {"Back","-",")","_"}};
            stringArrayShift = new string[,] {{"1","Q","A","shift"},
                                                {"2","W","S","Z"},
                                                {"3","E","D","X"},
                                                {"4","R","F","C"},
                                                {"5","T","G","V"},
                                                {"6","Y","H","B"},
                                                {"7","U","J","N"},
                                                {"8","I","K","M"},
                                                {"9","O","L","<<"},
                                                {"0","P","(",">>"},
                                                {"Back","-",")","_"}};
            // The kana table is 11x5. The last column holds the command keys, with Shift at
            // [10,0], where MouseUp tests for it.
            stringArrayKana = new string[,] 
            {   {"あ","い","う","え","お"},
                {"か","き","く","け","こ"},
                {"さ","し","す","せ","そ"},
                {"た","ち","つ","て","と"},
                {"な","に","ぬ","ね","の"},
                {"は","ひ","ふ","へ","ほ"},
                {"ま","み","む","め","も"},
                {"や","ゆ","よ","",""},
                {"ら","り","る","れ","ろ"},
                {"わ","を","ん","ー",""},
                {"Shift","Back","変換","決定",""}
            };
            // Has the same 11x5 shape as stringArrayKana, so toggling shift keeps every cell index
            // valid. The ら and わ columns and the command column repeat the unshifted labels.
            stringArrayKanaShift = new string[,] 
            {   {"ぁ","ぃ","ぅ","ぇ","ぉ"},
                {"が","ぎ","ぐ","げ","ご"},
                {"ざ","じ","ず","ぜ","ぞ"},
                {"だ","ぢ","づ","で","ど"},
                {"っ","","","",""},
                {"ば","び","ぶ","べ","ぼ"},
                {"ぱ","ぴ","ぷ","ぺ","ぽ"},
                {"ゃ","ゅ","ょ","",""},
                {"ら","り","る","れ","ろ"},
                {"わ","を","ん","ー",""},
                {"Shift","Back","変換","決定","" }
            };
            // A 4x4 flick layout; GetStringArray reads this table whatever the value of
            // _bShiftKey.
            stringArrayFlick = new string[,] 
            {   
                {"あ","た","ま","" },                    
                {"か","な","や","わ" },
                {"さ","は","ら","小゛゜" },
                {"Back",">>","変換","決定" }
            };
            stringArrayFlickShift = new string[,] 
            {
                {"あ","た","ま","" },                    
                {"か","な","や","わ" },
                {"さ","は","ら","小゛゜" },
                {"Back",">>","変換","決定" }
            };

            this.DoubleBuffered = true;
        }
        // 現在押されているキーの情報を取得
        string GetStringArray(int x, int y)
        {
            // Looks up the label at column x, row y of the current type's table; Flick, or any
            // other value, always uses stringArrayFlick. The indices must fit the current table.
            // For example, Alphabet at (1,1) gives W with shift on and w with shift off.
            string str = "";
            if (_keyBoardType == enKeyBoardType.Alphabet)
            {
                if (this._bShiftKey)
                {
                    str = stringArrayShift[x, y];
                }
                else
                {
                    str = stringArray[x, y];
                }
            }
            else if (_keyBoardType == enKeyBoardType.hiragana)
            {
                if (this._bShiftKey)
                {
                    str = stringArrayKanaShift[x, y];
                }
                else
                {
                    str = stringArrayKana[x, y];
                }
            }
            else
            {
                str = stringArrayFlick[x, y];
            }
            return str;
        }
        //-----------------------------------------------------------------------
        // アルファベットキーボード
        void DrawKeyBoardAlphabet(ZalratoDC draw, Rectangle rect)
        {
            // The grid size comes from the unshifted table; the shifted table has the same shape.
            int xSize = stringArray.GetLength(0);
            int ySize = stringArray.GetLength(1);

            ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(rect, xSize, ySize);

            int textSize = 18;

            for (int i = 0; i < ySize; i++)
            {
                for (int j = 0; j < xSize; j++)
                {
                    // 分割矩形を取得
                    Rectangle trect = tsr.GetSeparateRect(j, i);
                    // A 3-pixel inset on each side leaves gaps between keys, and the label is
                    // drawn in the same inset rectangle.
                    trect.Inflate(-3, -3);

                    // テキスト表示用
                    Rectangle trectMain = trect;

                    // Only column 0 of the last row is the shift key, which turns red while shift
                    // is on.
                    bool bShiftKey = ((j == 0) && (i == (ySize - 1)));
                    bool bPushKey = (_bPush) && (_PushButtonX == j) && (_PushButtonY == i);

                    DrawKey(draw, trect, bShiftKey, bPushKey);

                    // 文字表示
                    string text = string.Format("{0}", GetStringArray(j, i));
                    draw.DrawText(trectMain, text, textSize, TextColor, 0, false);

                }

            }
        }
        // x-yの大きさ
        int GetXSize()
        {
            // Returns the column count of the active table for hit-testing, or 0 if the type
            // matches none of the three cases.
            int xSize = 0;
            if (_keyBoardType == enKeyBoardType.hiragana)
            {
                xSize = stringArrayKana.GetLength(0);
            }
            else if (_keyBoardType == enKeyBoardType.Alphabet)
            {
                xSize = stringArray.GetLength(0);
            }
            else if (_keyBoardType == enKeyBoardType.Flick)
            { 
                xSize = stringArrayFlick.GetLength(0);
            }

            return xSize;
        }
        int GetYSize()
        {
            // Row-count counterpart of GetXSize, also used for hit-testing.
            int ySize = 0;
            if (_keyBoardType == enKeyBoardType.hiragana)
            {
                ySize = stringArrayKana.GetLength(1);
            }
            else if (_keyBoardType == enKeyBoardType.Alphabet)
            {
                ySize = stringArray.GetLength(1);
            }
            else if (_keyBoardType == enKeyBoardType.Flick)
            {
                ySize = stringArrayFlick.GetLength(1);
            }

            return ySize;
        }
        // ひらがなキーボード
        void DrawKeyBoardKana(ZalratoDC draw, Rectangle rect)
        {
            int xSize = stringArrayKana.GetLength(0);
            int ySize = stringArrayKana.GetLength(1);

            ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(rect, xSize, ySize);

            int textSize = 18;

            for (int i = 0; i < ySize; i++)
            {
                for (int j = 0; j < xSize; j++)
                {
                    // 分割矩形を取得
                    Rectangle trect = tsr.GetSeparateRect(j, i);
                    trect.Inflate(-3, -3);

                    // テキスト表示用
                    Rectangle trectMain = trect;

                    // In the kana layout the shift key is the top cell of the last column.
                    bool bShiftKey = ((j == (xSize - 1)) && (i == 0));
                    bool bPushKey = (_bPush) && (_PushButtonX == j) && (_PushButtonY == i);

                    DrawKey(draw, trect, bShiftKey, bPushKey);

                    // 文字表示
                    string text = string.Format("{0}", GetStringArray(j, i));
                    draw.DrawText(trectMain, text, textSize, TextColor, 0, false);

                }

            }
        }
        // フリック入力
        void DrawKeyBoardFlick(ZalratoDC draw, Rectangle rect)
        {
            int xSize = stringArrayFlick.GetLength(0);
            int ySize = stringArrayFlick.GetLength(1);

            ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(rect, xSize, ySize);

            // Flick keys use text size 24 instead of 18 and never show a shift highlight.
            int textSize = 24;

            for (int i = 0; i < ySize; i++)
            {
                for (int j = 0; j < xSize; j++)
                {
                    // 分割矩形を取得
                    Rectangle trect = tsr.GetSeparateRect(j, i);
                    trect.Inflate(-3, -3);

                    // テキスト表示用
                    Rectangle trectMain = trect;

                    bool bShiftKey = false;
                    bool bPushKey = (_bPush) && (_PushButtonX == j) && (_PushButtonY == i);

                    DrawKey(draw, trect, bShiftKey, bPushKey);

                    // 文字表示
                    string text = string.Format("{0}", GetStringArray(j, i));
                    draw.DrawText(trectMain, text, textSize, TextColor, 0, false);

                }

            }
        }

        void DrawKey(ZalratoDC draw, Rectangle r, bool bShiftKey, bool bPushKey)
        {
            // Colour precedence: an active shift key is red, then a pressed key takes SelectColor,
            // and otherwise BaseColor is used.
            Color kColor = this.BaseColor;
            if (bShiftKey && _bShiftKey)
            {
                kColor = Color.Red;
            }
            else if (bPushKey)
            {
                kColor = this.SelectColor;
            }

            
            switch (GetStyle())
            {
                case GraphicalCtrlDefine.enumStyle.Flat:
                    draw.FillRect(r, kColor, this.CornerRoundSize);
                    break;
                case GraphicalCtrlDefine.enumStyle.GradiationX:
                    draw.FillRectangleGradiationX(r, kColor, 70, this.CornerRoundSize);
                    break;
                case GraphicalCtrlDefine.enumStyle.GradiationY:
                    draw.FillRectangleGradiationY(r, kColor, 70, this.CornerRoundSize);
                    break;
                // Illumination draws only a BaseColor outline, filled with SelectColor when
                // pressed, so the red shift colour does not show in this style. Metalick and any
                // other style draw no key face, only the label.
                case GraphicalCtrlDefine.enumStyle.Illumination:
                    draw.FrameRect(r, this.BaseColor, this.LineWidth, this.CornerRoundSize);
                    if (bPushKey)
                    {
                        draw.FillRect(r, this.SelectColor, this.CornerRoundSize);
                    }
                    break;
                default:
                    break;
            }
        }


        // 描画反応
        private void GraphicalKeyBoard_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            ZalratoDC draw = new ZalratoDC(ref g);

            // Types other than the three draw nothing but the control's background.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

            //--------------
            if (_keyBoardType == enKeyBoardType.Alphabet)
            {
                DrawKeyBoardAlphabet(draw, rect);
            }
            else if (_keyBoardType == enKeyBoardType.hiragana)
            {
                DrawKeyBoardKana(draw, rect);
            }
            else if (_keyBoardType == enKeyBoardType.Flick)
            {
                DrawKeyBoardFlick(draw, rect);
            }

        }

        private void GraphicalKeyBoard_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            // The hit-test grid spans the full Width x Height, using the active table's column and
            // row counts.
            ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, GetXSize(), GetYSize());

            int xx = 0;
            int yy = 0;
            // Where reports the cell under the point; on a miss, the press state is left
            // untouched.
            if (tsr.Where(p, ref xx, ref yy))
            {
                _PushButtonX = xx;
                _PushButtonY = yy;
                _bPush = true;

                Rectangle invrect = tsr.GetSeparateRect(xx, yy);
                // The repaint area extends 20 pixels around the key so that its edges and
                // highlight are redrawn.
                invrect.Inflate(20, 20);
                
                this.Invalidate(invrect);
            }
        }

        private void GraphicalKeyBoard_MouseMove(object sender, MouseEventArgs e)
        {
            if (_bPush)
            {
                // 同じキーならいいんじゃない？
                ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, GetXSize(), GetYSize());
                Rectangle srect = tsr.GetSeparateRect(_PushButtonX, _PushButtonY);
                // Leaving the pressed cell cancels the press; moving back onto the cell does not
                // re-arm it before the next MouseDown.
                if (!srect.Contains(e.Location))
                {
                    _bPush =false;
                    srect.Inflate(20, 20);

                    this.Invalidate(srect);
                }
            }
        }

        private void GraphicalKeyBoard_MouseUp(object sender, MouseEventArgs e)
        {
            if (_bPush)
            {
                Point p = new Point(e.X, e.Y);
                ZalratoSeparatableRectangle tsr = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, GetXSize(), GetYSize());

                int xx = 0;
                int yy = 0;
                // The cell is found again at the release point. Because MouseMove cancels any
                // press that leaves its cell, this is normally the pressed key.
                if (tsr.Where(p, ref xx, ref yy))
                {
                    bool bShiftKey = false;
                    // Flick has no shift cell, so bShiftKey stays false there.
                    if (_keyBoardType == enKeyBoardType.Alphabet)
                    {
                        bShiftKey = ((xx == 0) && (yy == (GetYSize() - 1)));
                    }
                    else if (_keyBoardType == enKeyBoardType.hiragana)
                    {
                        bShiftKey = ((xx == (GetXSize() - 1)) && (yy == 0));
                    }

                    if (bShiftKey)
                    {
                        // Toggling shift repaints the whole control because every label changes.
                        // Alphabet stops here without raising an event, while hiragana falls
                        // through and also sends Shift through OnKeyEvent.
                        _bShiftKey = !_bShiftKey;

                        this.Invalidate();
                        // ひらがなの場合はシフト＝濁音の接続となる
                        if (_keyBoardType ==enKeyBoardType.Alphabet)
                        {
                            
                            _bPush = false;
                            return;
                        }
                    }

                    // 現在押されているボタンを取得
                    _presskey = this.GetStringArray(xx, yy);

                    // Blank cells are sent too, as an empty string. The label is read after any
                    // shift toggle, so the hiragana Shift key sends its label from the newly
                    // selected table.
                    if (this.OnKeyEvent != null)
                    {
                        this.OnKeyEvent(_presskey);
                    }
                    // キーをもどす
                    Rectangle rr = tsr.GetSeparateRect (xx, yy);
                    rr.Inflate(20, 20);
                    this.Invalidate(rr);
                }
            }
            // The press always ends on release, whether or not a key was hit.
            _bPush =false;
        }

        private void GraphicalKeyBoard_Resize(object sender, EventArgs e)
        {
            // Resizing changes every cell, so the whole grid is repainted.
            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphicalKeyBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphicalKeyBoard";
            this.Size = new System.Drawing.Size(802, 274);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalKeyBoard_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalKeyBoard_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphicalKeyBoard_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalKeyBoard_MouseUp);
            this.Resize += new System.EventHandler(this.GraphicalKeyBoard_Resize);
            this.ResumeLayout(false);

        }
    }
}
