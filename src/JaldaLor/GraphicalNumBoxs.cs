/*
 * Lays out one GraphicalNumBox per inputable value in a grid inside a docked, auto-scrolling
 * panel. Set replaces all boxes and Add appends one; both copy this control's properties into the
 * new box and hand it the value. SetPlaceValues positions and recolors the boxes and runs on every
 * non-design Paint and on Resize, so layout property changes take effect at the next repaint. In
 * the designer the panel is hidden and placeholder cells are drawn instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace JaldaLor
{
	public partial class GraphicalNumBoxs : GraphicalCtrlBaseText
	{
        #region [固有パラメータ]
        /// <summary>
		/// [固有パラメータ]
		///		・ボックス列
		/// </summary>
		private int _numX = 1;

		/// <summary>
		/// [固有パラメータ]
		///		・ボックスの高さ
		/// </summary>
		private int _numBoxHeight = 40;

		/// <summary>
		/// [固有パラメータ]
		///		・ボックス間の間隔
		/// </summary>
		private int _space = 4;

		/// <summary>
		/// [固有パラメータ]
		///		・ヘッダー部幅[pix]
		/// </summary>
		private int _headerWidth = 100;

		/// <summary>
		/// [固有パラメータ]
		///		・背景色[値部分]
		/// </summary>
		private Color _valueBackColor = Color.White;

		/// <summary>
		/// [固有パラメータ]
		///		・値文字色
		/// </summary>
		private Color _valueTextColor = Color.Black;

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("値の背景")]
        public virtual Color ValueBackColor
        {
            get
            {
                return _valueBackColor;
            }
            set
            {
                _valueBackColor = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("値の色")]
        public virtual Color ValueTextColor
        {
            get
            {
                return _valueTextColor;
            }
            set
            {
                _valueTextColor = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("幅指定")]
        public virtual int HeaderWidth
        {
            get
            {
                return _headerWidth;
            }
            set
            {
                _headerWidth = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("個々の高さ")]
        [Category("○固有パラメータ")]
        public int NumBoxHeight
        {
            get
            {
                return _numBoxHeight;
            }
            set
            {
                _numBoxHeight = value;
                this.Invalidate();
            }
        }

        [Category("○固有パラメータ")]
        [Browsable(true)]
        [Description("ボックス間の隙間")]
        public int Space
        {
            get
            {
                return _space;
            }
            set
            {
                _space = value;
                this.Invalidate();
            }
        }

        [Category("○固有パラメータ")]
        [Description("X数")]
        [Browsable(true)]
        public int NumX
        {
            get
            {
                return _numX;
            }
            set
            {
                _numX = value;
                this.Invalidate();
            }
        }

        [Description("文字詰を設定")]
        [Browsable(true)]
        [Category("○固有パラメータ")]
        public override GraphicalCtrlDefine.enumTextAlign TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
                // Pushes the alignment to every box already created.
                foreach (GraphicalNumBox box in _listNumBox)
                {
                    box.TextAlign = value;
                }
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("表示方法を設定")]
        public override GraphicalCtrlDefine.enumStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
                // Pushes the style to every existing box so each repaints to match.
                foreach (GraphicalNumBox box in _listNumBox)
                {
                    box.Style = style;
                }
                this.Invalidate();
            }
        }

		#endregion

		/// <summary>
		/// Boxes in display order; SetPlaceValues assigns them to grid cells by their index in this
		/// list.
		/// </summary>
		private List<GraphicalNumBox> _listNumBox = new List<GraphicalNumBox>();

		public GraphicalNumBoxs()
		{
			InitializeComponent();

			_listNumBox.Clear();

			// パネルはコントロール外
			panel.Dock = DockStyle.Fill;
			// Docking to Fill overrides the designer location and size. AutoScroll lets rows that
			// extend past the bottom be scrolled into view.
			panel.AutoScroll = true;
		}

        public void Set(int xNum,int yNum, List<ZalratoValueBase> list)
        {
            // Sets the column count; SetPlaceValues derives the row count from the number of
            // boxes.
            _numX = xNum;
            // The boxes of an earlier Set leave the panel.
            foreach (GraphicalNumBox old in _listNumBox)
            {
                old.Dispose();
            }
            _listNumBox.Clear();
            GraphicalNumBox box;
            foreach (ZalratoValueBase val in list)
            {
                // Values that are not inputable get no box, so box indices need not match list
                // indices.
                if (val.IsInputableValue() == false) continue;
                box = new GraphicalNumBox();
                box.CopyProperty(this);
                this.panel.Controls.Add(box);
                box.Visible = true;
                box.SetValue(val);
                this._listNumBox.Add(box);
            }
            SetPlaceValues();
        }

        public void Add(ZalratoValueBase item)
        {
            // Add does no layout; the new box is placed by the next SetPlaceValues, which both
            // Paint and Resize call.
            if (item.IsInputableValue() == false) return;
            GraphicalNumBox box = new GraphicalNumBox();
            box.CopyProperty(this);
            this.panel.Controls.Add(box);
            box.Visible = true;
            box.SetValue(item);
            this._listNumBox.Add(box);
        }
        /// <summary>
        /// 並べる
        /// </summary>
        public void SetPlaceValues()
        {
            Rectangle rc = this.ClientRectangle;
            // Rows needed for the column count, rounded up: 5 boxes in 2 columns give 3 rows.
            int numY = (int)Math.Ceiling((double)_listNumBox.Count / (double)_numX);

            ZalratoSeparatableRectangle sepRect = new ZalratoSeparatableRectangle(rc,_numX, numY);
            int nCnt = 0;

            // Cells are filled column by column. With 5 boxes and 2 columns, boxes 0 to 2 go down
            // the first column and boxes 3 and 4 down the second; once every box is placed, the
            // inner break ends each remaining column at once.
            for (int x = 0; x < _numX; x++)
            {
                for (int y = 0; y < numY; y++)
                {
                    if (nCnt >= _listNumBox.Count) break;

                    // 個々
                    Rectangle rc2 = sepRect.GetSeparateRect(x,y);
                    // Only the column's left edge and width come from the grid. The top is y times
                    // NumBoxHeight, so rows keep a fixed height and can run past the client area.
                    Rectangle rc3 = new Rectangle(rc2.Left, y * _numBoxHeight, rc2.Width, _numBoxHeight);
                    int inf = _space/2;
                    // Shrinks each side by half of Space. With Space 4 and height 40, row 1 sits
                    // at top 42 with height 36, leaving a 4 px gap after row 0; an odd Space loses
                    // a pixel to integer division.
                    rc3.Inflate(-inf, -inf);

                    // コントロールへ反映
                    GraphicalNumBox box = _listNumBox[nCnt];
                    box.HeaderWidth = this._headerWidth;

                    Color c = _valueBackColor;
                    ZalratoValueBase val = box.GetValue();
                    // Boxes holding a color keep their background untouched, since their Paint
                    // shows the color itself; every other box gets ValueBackColor.
                    if (val != null && val.GetValueType() == typeof(System.Drawing.Color))
                    {
                        ZalratoValueColor cval = (ZalratoValueColor)val;
                    }
                    else
                    {
                        box.ValueBackColor = c;
                    }

                    // Text and theme colors are pushed on every layout, so changes to this
                    // control's colors reach the boxes at the next repaint.
                    box.ValueTextColor = _valueTextColor;
                    box.BaseColor = this.BaseColor;
                    box.TextColor = this.TextColor;
                    box.SelectColor = this.SelectColor;

                    box.Left = rc3.Left;
                    box.Top = rc3.Top;
                    box.Width = rc3.Width;
                    box.Height = rc3.Height;
                    nCnt++;
                }
            }
        }
        /// <summary>
        /// 	描画処理
        /// </summary>
        private void GraphicalNumBoxs_Paint(object sender, PaintEventArgs e)
		{
            // The live panel is hidden in the designer so the placeholder drawing below shows. At
            // run time the panel takes the base color.
            panel.Visible = !DesignMode;
            panel.BackColor = base_color;

            if (DesignMode)
            {
                Graphics g = e.Graphics;
                ZalratoDC td = new ZalratoDC(ref g);

                Rectangle rc = this.ClientRectangle;
                rc.Width -= 1;
                rc.Height -= 1;

                int numX = this._numX;
                // Ten placeholder rows per column, using the same cell geometry and Space inset as
                // SetPlaceValues.
                int numY = 10;

                // デザイン上はとりあえず10個分表示
                ZalratoSeparatableRectangle sepRect = new ZalratoSeparatableRectangle(rc, numX, 10);
                int nCnt = 0;
                int inf = 0;
                for (int x = 0; x < numX; x++)
                {
                    for (int y = 0; y < numY; y++)
                    {
                        Rectangle rc2 = sepRect.GetSeparateRect(x, y);
                        Rectangle rc3 = new Rectangle(rc2.Left, y * _numBoxHeight, rc2.Width, _numBoxHeight);
                        inf = _space/2;
                        rc3.Inflate(-inf, -inf);
                        DrawBase(td, rc3, BaseColor,0);
                        nCnt++;
                    }
                }

            }
            else
            {
                // Laying out again on each paint keeps the boxes in step with property changes,
                // since the property setters only invalidate.
                SetPlaceValues();
            }
        }

        private void GraphicalNumBoxs_Resize(object sender, EventArgs e)
        {
            // Recomputes column widths for the new size; row heights stay fixed at NumBoxHeight.
            SetPlaceValues();
        }
    }
}
