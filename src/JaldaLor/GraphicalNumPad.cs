/*
 * Draws a 4 by 4 on-screen keypad of digits, a decimal point, equals and the four arithmetic
 * operators, and reports a tapped key's label through OnKeyEvent. MouseDown hit-tests the press
 * and marks that cell so Paint can shift its label as pressed feedback. MouseUp hit-tests the
 * release point, raises the event with that cell's label and clears the mark. Paint and both mouse
 * handlers divide the full control size into the same grid, so drawn keys and hit areas line up.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
	public partial class GraphicalNumPad : GraphicalCtrlBaseText
	{
		/// <summary>
		/// Labels indexed [row, column], so each inner array in the constructor is one displayed
		/// row.
		/// </summary>
		string[,] stringArray = null;
        public bool _bShiftKey = false;
        private bool _bPush = false;
        private int _PushButtonX = 0;
        private int _PushButtonY = 0;

        // 割り込みデリゲートが必須
        public delegate void GraphicalNumPad_KeyEventHandler(string str);
        /// <summary>
        /// Receives the label string of the key under the release point, for example "7" or "+".
        /// </summary>
        public event GraphicalNumPad_KeyEventHandler OnKeyEvent;

        public GraphicalNumPad()
		{
			InitializeComponent();
			stringArray = new[,]{
				{"7", "8", "9", "+"}, 
				{"4", "5", "6", "-"}, 
				{"1", "2", "3", "*"}, 
				{"0", ".", "=", "/"},
			};
			// Double buffering stops the repaint after each press and release from flickering.
			DoubleBuffered = true;

		}

        #region [文字配置関連]
        int xsize = 4;
        int ysize = 4;
        /// <summary>
        /// 縦4個 * 横4個で配置
        /// </summary>
        private string GetStringArray(int x, int y)
        {
            string key = "";
            
            // x is the column and y the row, so the lookup swaps them: x 3, y 0 gives "+".
            key = stringArray[y,x];
            return key;
        }
        #endregion


        #region マウスイベント

        private void GraphicalNumPad_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
            ZalratoDC td = new ZalratoDC(ref g,0, this._font_name);

            ZalratoSeparatableRectangle sepRect = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, this.xsize, this.ysize);
            Color bk = this.BaseColor;
            // 文字描画
            int FontSize = 18;

            for (int y = 0; y < this.ysize; y++)
            {
                for ( int x = 0;x < this.xsize;x++)
                {
                    Rectangle rc = sepRect.GetSeparateRect(x, y);
                    // A 2 px inset on every side separates adjacent keys.
                    rc.Inflate(-2,-2);
                    Color cbase = bk;
                    Rectangle rc2 = rc;
                    int ofs = 10;
                    // 押下中のボタンは文字をずらす
                    if (this._bPush && this._PushButtonX == x && this._PushButtonY == y)
                    {
                        // Only the label moves, 2 px right and down; the key face stays in place.
                        rc2.Offset(2, 2);
                    }
                    // Only the Flat branch fills directly with BaseColor; the gradient styles
                    // shade from that color and Illumination draws just a frame.
                    switch (this.GetStyle())
                    {
                        case GraphicalCtrlDefine.enumStyle.Flat:
                            {
                                td.FillRect(rc, BaseColor, this.CornerRoundSize);
                            }
                            break;
                        case GraphicalCtrlDefine.enumStyle.GradiationX:
                            {
                                td.FillRectangleGradiationX(rc, cbase, 70, this.CornerRoundSize);
                            }
                            break;
                        case GraphicalCtrlDefine.enumStyle.GradiationY:
                            {
                                td.FillRectangleGradiationY(rc, cbase, 70, this.CornerRoundSize);
                            }
                            break;
                        case GraphicalCtrlDefine.enumStyle.Illumination:
                            {
                                td.FrameRect(rc, cbase, this.LineWidth, this.CornerRoundSize);
                            }
                            break;
                    }
                    // Gray rule along each key's top edge, inset 10 px from both ends.
                    td.Line(new Point(rc.Left+ofs, rc.Top), new Point(rc.Right-ofs, rc.Top), Color.Gray);
                    string st = string.Format("{0}", this.GetStringArray(x, y));

                    // Labels use the local fixed size of 18, not a configurable one.
                    td.DrawText(rc2, st, FontSize, this.TextColor);
                }
            }
		}

        public string _presskey = "";
        /// <summary>
        /// テンキー選択時処理 	
        /// </summary>
        private void GraphicalNumPad_MouseUp(object sender, MouseEventArgs e)
		{
            Point p = new Point(e.X, e.Y);
            ZalratoSeparatableRectangle sepRect = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, this.xsize, this.ysize);
            int x = 0, y = 0;
            // The release point is tested, not the pressed cell, so the key reported is the one
            // under the pointer at release. A release outside every cell raises nothing but still
            // clears the pressed state.
            bool b = sepRect.Where(p, ref x, ref y);
            if (b)
            {
                _presskey = GetStringArray(x, y);
                if (OnKeyEvent != null)
                {
                    OnKeyEvent(_presskey);
                }
            }
            this._bPush = false;
            this.Invalidate();
        }

        /// <summary>
        /// テンキーボタン選択押し下げ時
        /// </summary>
        private void GraphicalNumPad_MouseDown(object sender, MouseEventArgs e)
		{
            Point p = new Point(e.X, e.Y);
            // 位置チェック
            ZalratoSeparatableRectangle sepRect = new ZalratoSeparatableRectangle(0, 0, this.Width, this.Height, this.xsize, this.ysize);
            int x=0,y=0;
            // A press outside every cell leaves the pressed state unchanged.
            bool b = sepRect.Where(p, ref x, ref y);
            if (b)
            {
                _PushButtonX = x;
                _PushButtonY = y;
                this._bPush = true;
                this.Invalidate();
            }
		}
#endregion

    }
}
