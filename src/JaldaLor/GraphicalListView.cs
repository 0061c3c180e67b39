/*
 * A custom-painted table control that stores up to 20 columns by 1024 rows of strings in one fixed
 * array and shows a window of m_DispNum rows starting at m_Pos. Rows enter through SetData,
 * AddData or AddDataRange. The Paint handler draws the title strip, the visible rows and the
 * scroll buttons, reading rows through the m_pSortData mapping once a header click has sorted a
 * column. The mouse handlers share the press and drag flags: MouseDown records where the press
 * began, MouseMove turns a drag into a temporary m_PosOffset, and MouseUp commits that offset,
 * steps a page, sorts, or selects a row and raises OnClickEvent. Layout comes from RowHeight: a
 * strip one row high at the top for titles and one row wide at the right for the up and down
 * buttons.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
    /// <summary>
    /// The mouse handlers use m_DispNum, which only Paint recomputes, so hit testing and scroll
    /// limits follow the size of the last paint rather than the current size.
    /// </summary>
    public class GraphicalListView : GraphicalCtrlBaseText
    {
        /// <summary>
        /// Carries a cell position to OnClickEvent and DoubleClick handlers; the constructor takes
        /// the column before the row, and Sel receives the row, which counts display order rather
        /// than the m_pData row.
        /// </summary>
        public class EventArgsListView : EventArgs
        {
            public EventArgsListView(int id, int selX, int selY, MouseButtons mouseButtons)
            {
                ID = id;
                Sel = selY;
                SelX = selX;
                MouseButtons = mouseButtons;
            }
            public int ID { get; set; }
            public int Sel { get; set; }
            public int SelX { get; set; }
            public MouseButtons MouseButtons { get; set; }
        }
        #region enum

        /// <summary>
        /// Line draws a SelectColor frame around each cell of the selected row after all rows are
        /// painted; Fill paints the selected row with BaseColor and TextColor swapped.
        /// </summary>
        public enum enSelectStyle
        {
            Line,
            Fill,
        }

        #endregion enum

        public delegate void EventHandlerListView(object sender, EventArgsListView e);

        #region メンバー変数

        // 定数 ============================================
        private const int MaxCol = 20;
        /// <summary>
        /// These capacities size every per-column and per-row array and are the upper limits that
        /// SizeX, SizeY and the add methods clamp to; m_pData alone holds 20 × 1024 = 20480 string
        /// slots.
        /// </summary>
        private const int MaxRow = 1024;

        // フィールド ============================================
        private ZalratoStopWatch sw = new ZalratoStopWatch();

        /// <summary>
        /// Header text per column; Paint reads entries 0 to SizeX-1 and appends the sort marker to
        /// the sorted column's text.
        /// </summary>
        private string[] m_Title = new string[MaxCol];
        /// <summary>
        /// Per-column widths, passed to SeparateColumns only when element 0 is positive; the
        /// default all-zero array gives evenly split columns.
        /// </summary>
        private int[] m_pWidth = new int[MaxCol];

        /// <summary>
        /// Each column's alignment is cast to int for DrawText and applies to both that column's
        /// header and its cells; the constructor centres all of them.
        /// </summary>
        private GraphicalCtrlDefine.enumTextAlign[] _pColumnTextAlign = new GraphicalCtrlDefine.enumTextAlign[MaxCol];// 文字の配置[MaxCol];

        /// <summary>
        /// Indexed [column, row]: SetData's first argument is the column and its second is the row.
        /// </summary>
        private string[,] m_pData = new string[MaxCol, MaxRow];

        /// <summary>
        /// Per-column direction flag that Sort reads and then toggles. Starting from false, the
        /// first click sorts that column descending and leaves the flag true, so the header shows
        /// ▽; a second click sorts ascending and the header shows △.
        /// </summary>
        private bool[] m_bSortSmall = new bool[MaxCol];
        /// <summary>
        /// Maps display position to m_pData row. AddData and AddDataRange write identity entries,
        /// and Sort rewrites the first SizeY entries; Paint uses the mapping only while _sortTarget
        /// is 0 or more.
        /// </summary>
        private int[] m_pSortData = new int[MaxRow] ;
        //アクセサ用フィールド
        private int m_SizeX = 1;
        /// <summary>
        /// Row count: the add methods raise it by one per row, ClearData zeroes it, and the SizeY
        /// setter can set it directly.
        /// </summary>
        private int m_SizeY;
        private Color m_TitleBackColor = Color.Gray;
        private Color m_TitleTextColor = Color.White;

        /// <summary>
        /// Header fill colour per column; the constructor sets every entry to gray, and
        /// SetTitleBackColor changes a single one.
        /// </summary>
        private Color[] m_TitleBackColorArray = new Color[MaxCol];
        private GraphicalListView.enSelectStyle _selectStyle;
        /// <summary>
        /// Display position of the first visible row, before any drag offset is added.
        /// </summary>
        private int m_Pos;
        /// <summary>
        /// Visible row count, computed by Paint as the table height divided by RowHeight, capped at
        /// SizeY.
        /// </summary>
        private int m_DispNum;
        /// <summary>
        /// Selected row as a display position: MouseUp sets it to the clicked visible row plus
        /// m_Pos.
        /// </summary>
        private int m_CurrentGyou;
        /// <summary>
        /// Column hit at the last MouseDown inside the table; DoubleClick reports it as SelX.
        /// </summary>
        private int m_CurrentRetsu;
        /// <summary>
        /// Rows of drag offset while the button is held: Paint adds it to m_Pos, and MouseUp folds
        /// it into m_Pos and zeroes it.
        /// </summary>
        private int m_PosOffset;
        private bool m_bSelectable = true;
        /// <summary>
        /// In this file Editable only widens CheckClick: with either flag set, clicks still hit
        /// cells.
        /// </summary>
        private bool m_bEditable;
        private bool _enableSort;
        private bool _enableScrollBar = true;
        private bool _enableTitle = true;
        /// <summary>
        /// One value sets the height of every row, the height of the title strip and the width of
        /// the scroll-button column.
        /// </summary>
        private int _rowHeight = 25;

        // イベント
        [Description("DoubleClick"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有イベント")]
        public new event EventHandlerListView DoubleClick;

        /// <summary>
        /// Raised by MouseUp when the press and the release fall on the same visible row.
        /// </summary>
        [Description("OnClickEvent"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有イベント")]
        public event EventHandlerListView OnClickEvent;

        #endregion メンバー変数

        #region プロパティ
        //属性
        [Description("スクロールバー有効"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public enSelectStyle SelectStyle
        {
            get { return _selectStyle; }
            set { _selectStyle = value; Invalidate(); }
        }

        [Description("スクロールバー有効"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public bool EnableScrollBar
        {
            get { return _enableScrollBar; }
            set { _enableScrollBar = value; Invalidate(); }
        }

        [Description("タイトル表示"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public bool EnableTitle
        {
            get { return _enableTitle; }
            set { _enableTitle = value; Invalidate(); }
        }

        [Description("ソート有効"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public bool EnableSort
        {
            get { return _enableSort; }
            set { _enableSort = value; Invalidate(); }
        }

        [Description("Xサイズ"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public int SizeX
        {
            get { return m_SizeX; }
            set
            {
                // Only the upper bound is clamped, so SizeX = 25 stores 20; zero is accepted, and
                // then Paint stops after the background.
                if (value > MaxCol)
                {
                    m_SizeX = MaxCol;
                }
                else
                {
                    m_SizeX = value;
                }

                Invalidate();
            }
        }

        [Description("行の高さ"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; Invalidate(); }
        }

        [Description("Yサイズ"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public int SizeY
        {
            get { return m_SizeY; }
            set
            {
                // Setting SizeY directly writes no m_pSortData entries, unlike the add methods,
                // which write one per new row.
                if (value > MaxRow)
                {
                    m_SizeY = MaxRow;
                }
                else
                {
                    m_SizeY = value;
                }

                Invalidate();
            }
        }

        [Description("タイトル"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public string[] Title
        {
            get { return this.m_Title; }
            set
            {
                // Replaces the array without calling Invalidate, so new titles appear at the next
                // repaint from another cause.
                this.m_Title = value;
            }
        }

        [Description("タイトル幅"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public int[] TitleWidth
        {
            get { return this.m_pWidth; }
            set
            {
                // SeparateColumns copies the first SizeX entries of this array, so an array with
                // fewer than SizeX entries makes Array.Copy throw during painting.
                this.m_pWidth = value;
                Invalidate();
            }
        }

        [Description("文字詰"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public GraphicalCtrlDefine.enumTextAlign[] ColumnTextAlign
        {
            get { return _pColumnTextAlign; }
            set { _pColumnTextAlign = value; Invalidate(); }
        }

        [Description("選択可能"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public bool Selectable
        {
            get { return m_bSelectable; }
            set { m_bSelectable = value; }
        }

        [Description("編集可能"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public bool Editable
        {
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }

        //メソッド
        ///<summary>
        ///データの設定
        ///<param name="i">X位置</param>
        ///<param name="j">Y位置</param>
        ///<param name="val">値</param>
        ///</summary>
        public void SetData(int i, int j, string val)
        {
            // Only the row index is bounded, and SizeY is left unchanged: SetData(2, 5, "x") with
            // SizeY at 3 stores the value, but it stays hidden until SizeY reaches 6.
            if (j > MaxRow - 1) return;
            this.m_pData[i, j] = val;
            Invalidate();
        }

        /// <summary>
        /// Cells of the new row beyond data.Length keep their earlier contents, which are empty
        /// strings after ClearData.
        /// </summary>
        public void AddDataRange(string[] data)
        {
            // Rows past MaxRow and cells past MaxCol are dropped, as in SetData.
            if (m_SizeY > MaxRow - 1) return;
            for (int i = 0; i < data.Length && i < MaxCol; i++)
            {
                // Each call appends one row at index SizeY, one cell per array element.
                this.m_pData[i, m_SizeY] = data[i];
            }

            // The new row follows the sorted rows, in its own place.
            this.m_pSortData[m_SizeY] = m_SizeY;
            this.m_SizeY++;
            Invalidate();
        }

        /// <summary>
        /// Other columns of the new row keep whatever was stored there before.
        /// </summary>
        public void AddData(string data)
        {
            // The string is one row's first cell.
            if (m_SizeY > MaxRow - 1) return;
            this.m_pData[0, m_SizeY] = data;

            this.m_pSortData[m_SizeY] = m_SizeY;
            this.m_SizeY++;
            Invalidate();
        }

        public void SetTitleBackColor(int x, Color col)
        {
            // x indexes a 20-entry array directly, so only 0 to 19 are valid.
            this.m_TitleBackColorArray[x] = col;
            Invalidate();
        }
        /// <summary>
        /// Writes an empty string into every cell, so Sort and DrawText never see null from the
        /// constructor's initial clear; the titles, widths, colours and m_pSortData are left as
        /// they are.
        /// </summary>
        public void ClearData()
        {
            for (int i = 0; i < MaxRow; i++)
            {
                for (int j = 0; j < MaxCol; j++)
                {
                    this.m_pData[j, i] = "";
                    // Placed inside the row loop, so each column's flag is reset 1024 times; the
                    // result is the same as a single pass.
                    m_bSortSmall[j] = false;
                }
            }
            this.m_SizeY = 0;
            this.m_Pos = 0;
            this.m_DispNum = 0;
            m_CurrentGyou = 0;
            m_PosOffset = 0;
            _sortTarget = -1;
            Invalidate();
        }

        public int SelectIndex
        {
            get { return m_CurrentGyou; }
            set
            {
                SetSelectIndex(value);
            }
        }

        public int GetSelectIndex()
        {
            return m_CurrentGyou;
        }

        /// <summary>
        /// Moves m_Pos so the page holding sel is visible. With a 481-pixel table and RowHeight 25,
        /// num is 19; for SizeY 50 and sel 40, m_Pos becomes 38, and because 38 + 19 &gt; 49 it is
        /// clamped to 31, showing rows 31 to 49.
        /// </summary>
        public void SetSelectIndex(int sel)
        {
            m_CurrentGyou = sel;
            Rectangle rect = GetTableRect();

            int num = rect.Height / _rowHeight;

            if (num > m_SizeY)
            {
                num = m_SizeY;
            }

            // When no rows fit or SizeY is 0, this returns after m_CurrentGyou is already set and
            // skips the repaint.
            if (num == 0)
            {
                return;
            }

            int a = (m_CurrentGyou / num);
            m_Pos = num * a;
            if (m_Pos + num > m_SizeY - 1)
            {
                m_Pos = m_SizeY - num;
            }

            Invalidate();
        }

        [Description("TitleBackColor"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public Color TitleBackColor
        {
            get { return this.m_TitleBackColor; }
            set
            {
                this.m_TitleBackColor = value;
            }
        }

        [Description("TitleTextColor"), System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("○固有パラメータ")]
        public Color TitleTextColor
        {
            get { return this.m_TitleTextColor; }
            set
            {
                this.m_TitleTextColor = value;
            }
        }
        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// InitializeComponent runs first because it creates the enabled timer and wires the paint
        /// and mouse handlers that the later setup depends on.
        /// </summary>
        public GraphicalListView()
        {
            InitializeComponent();
            ForeColor = Color.White;
            BackColor = Color.Transparent;

            for (int i = 0; i < MaxCol; i++)
            {
                _pColumnTextAlign[i] = GraphicalCtrlDefine.enumTextAlign.enCenter;
            }

            // Fills every cell with an empty string and resets the position, selection and sort
            // state before the first paint.
            ClearData();

            for (int i = 0; i < MaxCol; i++)
            {
                this.m_TitleBackColorArray[i] = Color.Gray;
            }

            DoubleBuffered = true;

            // The wheel handler is attached here, not in InitializeComponent, alongside the other
            // mouse events.
            MouseWheel += GraphicalListView_MouseWheel;
        }
        /// <summary>
        /// Draws in layers, so later steps paint over earlier ones: background, titles, cells,
        /// Line-style selection frames, then scroll buttons. It also recomputes m_DispNum, which
        /// the mouse and scroll code then rely on.
        /// </summary>
        private void GraphicalListView_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ZalratoDC dc = new ZalratoDC(ref g, 0, _font_name);
            Rectangle dispRect = new Rectangle(0, 0, Width - 1, Height - 1);

            // At design time this draws a frame grid of SizeX by SizeY cells over the whole
            // control and skips data, titles and buttons.
            if (this.DesignMode)
            {
                dc.FrameRect(dispRect, this.LineColor);
                if (m_SizeX > 0 || m_SizeY > 0)
                {
                    ZalratoSeparatableRectangle tableRectangle = new ZalratoSeparatableRectangle(dispRect, m_SizeX, m_SizeY);
                    for (int j = 0; j < m_SizeY; j++)
                    {
                        for (int i = 0; i < m_SizeX; i++)
                        {
                            Rectangle rectItem = tableRectangle.GetSeparateRect(i, j);
                            dc.FrameRect(rectItem, this.LineColor);
                        }
                    }
                }
                return;
            }

            //バックグラウンドの描画
            switch (this.Style)
            {
                case GraphicalCtrlDefine.enumStyle.Flat:
                    dc.FillRect(dispRect, this.BaseColor);
                    break;
            }

            int fontSize = FontSize;
            int rowHight = _rowHeight;

            Rectangle tableRect = GetTableRect();

            // An empty table draws the background only, with no title strip or buttons.
            if (m_SizeX == 0 || m_SizeY == 0)
            {
                return;
            }

            if (EnableTitle)
            {
                //タイトルの描画
                ZalratoSeparatableRectangle rectTitle = SeparateColumns(GetTitleRect(), 1);

                // 角丸描画
                ZalratoDC.enRoundCornerType roundType = ZalratoDC.enRoundCornerType.TopOnly;
                for (int col = 0; col < m_SizeX; col++)
                {
                    int round = CornerRoundSize;
                    if (col == 0)
                    {
                        roundType = ZalratoDC.enRoundCornerType.LeftTop;
                    }

                    if (col == m_SizeX - 1)
                    {
                        roundType = ZalratoDC.enRoundCornerType.RightTop;
                    }

                    if (col != 0 && col != m_SizeX - 1)
                    {
                        round = 0;
                    }

                    Rectangle rect = rectTitle.GetSeparateRect(col, 0);

                    string str = m_Title[col];
                    if (col == _sortTarget)
                    {
                        if (m_bSortSmall[col])
                        {
                            str += "▽";
                        }
                        else
                        {
                            str += "△";
                        }
                    }

                    DrawBase(dc, rect, this.m_TitleBackColorArray[col], round, roundType);
                    dc.DrawText(rect, str, fontSize, m_TitleTextColor, (int)this._pColumnTextAlign[col]);
                }
            }

            //データの描画
            m_DispNum = tableRect.Height / rowHight;
            if (m_DispNum > m_SizeY)
            {
                m_DispNum = m_SizeY;
                tableRect.Height = rowHight * m_DispNum;
            }

            ZalratoSeparatableRectangle rectTable = SeparateColumns(tableRect, m_DispNum);

            for (int posY = 0; posY < m_DispNum; posY++)
            {
                for (int posX = 0; posX < m_SizeX; posX++)
                {
                    Rectangle rectTemp = rectTable.GetSeparateRect(posX, posY);
                    // index is the display position; PosCheck keeps m_Pos + m_PosOffset between 0
                    // and SizeY - m_DispNum, so index stays below SizeY.
                    int index = posY + m_Pos + m_PosOffset;

                    // Read on every cell even when no column is sorted, though only the sorted
                    // branch below uses it.
                    int indexSort = this.m_pSortData[index];

                    string drawStr = "";
                    Color backColor = BaseColor;
                    Color textColor = TextColor;
                    if (this._selectStyle == enSelectStyle.Fill)
                    {
                        // Fill style compares m_CurrentGyou with the display position, before the
                        // sort mapping, as Line style below does.
                        if (m_CurrentGyou == index && m_bSelectable)
                        {
                            backColor = TextColor;
                            textColor = BaseColor;
                        }
                    }

                    if (_sortTarget >= 0)
                    {
                        drawStr = m_pData[posX, indexSort];
                    }
                    else
                    {
                        drawStr = m_pData[posX, index];
                    }

                    // ライン種別での背景の判定
                    if (GetStyle() == GraphicalCtrlDefine.enumStyle.Illumination)
                    {
                        //ラインで囲む、というこか？
                        dc.FrameRect(rectTemp, backColor, LineWidth);
                    }
                    else
                    {
                        //塗りつぶす、というこか？
                        dc.FillRect(rectTemp, backColor);
                    }



                    dc.DrawText(rectTemp, drawStr, fontSize, textColor, (int)this._pColumnTextAlign[posX]);

                    // ライン種別での境界線の判定
                    if (GetStyle() != GraphicalCtrlDefine.enumStyle.Illumination)
                    {
                        dc.FrameRect(rectTemp, LineColor,LineWidth);
                    }
                }
            }

            //選択の描画
            if (this._selectStyle == enSelectStyle.Line)
            {
                //選択したら囲いをつける仕様が今まで
                for (int posY = 0; posY < m_DispNum; posY++)
                {
                    for (int posX = 0; posX < m_SizeX; posX++)
                    {
                        Rectangle rectTemp = rectTable.GetSeparateRect(posX, posY);
                        int index = posY + m_Pos + m_PosOffset;

                        if (m_CurrentGyou == index && m_bSelectable)
                        {
                            dc.FrameRect(rectTemp, this.SelectColor);
                        }
                    }
                }
            }

            //スクロールバーの描画
            if (EnableScrollBar && m_DispNum < m_SizeY)
            {
                //上カーソルの描画
                Rectangle rectScrollUp = GetScrollRect(0);
                Color backColorUp = this.BaseColor;
                if (bPushRollUp)
                {
                    backColorUp = this.SelectColor;
                }

                //ラインで囲む、というこか？
                if (GetStyle() == GraphicalCtrlDefine.enumStyle.Illumination)
                {
                    dc.FrameRect(rectScrollUp, backColorUp, LineWidth);
                }
                else
                {
                    //塗りつぶす、というこか？
                    dc.FillRect(rectScrollUp, backColorUp);
                }

                dc.DrawText(rectScrollUp, "↑", FontSize, this.TextColor);
                dc.FrameRect(rectScrollUp, this.LineColor);


                //下カーソルの描画
                Rectangle rectScrollDown = GetScrollRect(1);
                Color backColorDown = this.BaseColor;
                if (bPushRollDown)
                {
                    backColorDown = this.SelectColor;
                }

                if (GetStyle() == GraphicalCtrlDefine.enumStyle.Illumination)
                {
                    //ラインで囲む、というこか？
                    dc.FrameRect(rectScrollDown, backColorDown, LineWidth);
                }
                else
                {
                    //塗りつぶす、というこか？
                    dc.FillRect(rectScrollDown, backColorDown);
                }


                dc.DrawText(rectScrollDown, "↓", FontSize, this.TextColor);
                dc.FrameRect(rectScrollDown, this.LineColor);
            }
        }

        /// <summary>
        /// Computes the same capped visible-row count that Paint stores in m_DispNum, but from the
        /// current size.
        /// </summary>
        private int GetDispNumY()
        {
            Rectangle rect = GetTableRect();

            int num = rect.Height / _rowHeight;

            if (num > m_SizeY)
            {
                num = m_SizeY;
            }

            return num;
        }

        /// <summary>
        /// For the default 394 × 506 control with RowHeight 25, the title and scroll bar enabled,
        /// this gives x 0, y 25, width 369 and height 481.
        /// </summary>
        private Rectangle GetTableRect()
        {
            Rectangle rect = new Rectangle();

            int w = 0;
            if (EnableScrollBar)
            {
                w = 1;
            }

            int titleCnt = 0;
            if (EnableTitle)
            {
                titleCnt = 1;
            }

            rect = new Rectangle(0, _rowHeight * titleCnt, this.Width - _rowHeight * w, this.Height - _rowHeight * titleCnt);

            return rect;
        }

        /// <summary>
        /// The right-hand strip below the first row is split in half. At 394 × 506 with RowHeight
        /// 25, the up button is at (369, 25), 24 wide and 240 high, and the down button starts at y
        /// 265. The strip starts one row down whether or not the title is shown.
        /// </summary>
        private Rectangle GetScrollRect(int no)
        {
            Rectangle rect = new Rectangle(this.Width - _rowHeight, _rowHeight, _rowHeight - 1, this.Height - _rowHeight - 1);
            rect.Height = rect.Height / 2;
            if (no == 1)
            {
                rect.Y = rect.Y + rect.Height;
            }

            return rect;
        }

        /// <summary>
        /// The title strip always leaves out a RowHeight-wide column at the right, even when
        /// EnableScrollBar is off and the table spans the full width.
        /// </summary>
        private Rectangle GetTitleRect()
        {
            Rectangle rect = new Rectangle(0, 0, this.Width - _rowHeight, _rowHeight);
            return rect;
        }

        /// <summary>
        /// Each wheel event moves one row whatever the Delta size; a negative Delta scrolls toward
        /// later rows. With SizeY 50 and m_DispNum 19, m_Pos stays between 0 and 31, and when every
        /// row fits it is held at 0.
        /// </summary>
        private void GraphicalListView_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta < 0)
            {
                this.m_Pos++;
            }
            else
            {
                this.m_Pos--;
            }

            if (this.m_Pos < 0)
            {
                this.m_Pos = 0;
            }

            if (this.m_Pos >= m_SizeY - m_DispNum)
            {
                this.m_Pos = m_SizeY - m_DispNum;
            }

            Debug.WriteLine(e.Delta);
            Invalidate();
        }

        /// <summary>
        /// bScroll marks that a drag has moved the view; bLButtonDown marks a press that began
        /// inside the table. MouseUp clears both.
        /// </summary>
        bool bScroll = false;
        bool bLButtonDown = false;
        private Point m_StartPos = new Point();

        /// <summary>
        /// Page steps multiply m_DispNum by _speed, and each step then adds _accel. With 19 visible
        /// rows the steps are 19, then (int)(19 × 1.4) = 26, then (int)(19 × 1.8) = 34 rows;
        /// MouseUp resets the factor to 1.
        /// </summary>
        private double _accel = 0.4;
        private double _speed = 1;

        /// <summary>
        /// Visible row index at the press; MouseUp raises a click only if the release lands on this
        /// same row.
        /// </summary>
        private int m_MouseDownPosY = 0;
        private double m_Speed = 0;

        /// <summary>
        /// -1 means unsorted; otherwise it holds the column whose order m_pSortData currently
        /// holds, and ClearData resets it to -1.
        /// </summary>
        private int _sortTarget = -1;

        /// <summary>
        /// A press inside the table arms a drag and records the cell; the scroll buttons are tested
        /// only for presses outside the table area, which never overlaps them because the table's
        /// right edge ends where the button column begins.
        /// </summary>
        private void GraphicalListView_MouseDown(object sender, MouseEventArgs e)
        {
            Point pos = e.Location;

            Rectangle rect = GetTableRect();
            Rectangle rectScroll0 = GetScrollRect(0);
            Rectangle rectScroll1 = GetScrollRect(1);

            //テーブルのチェック
            if(rect.Contains(e.Location))
            {

                // A press that arrives while bScroll is still set only cancels the drag state and
                // records no cell.
                if(bScroll)
                {
                    //直前にスクロール中
                    bLButtonDown = false;
                    m_Speed = 0;
                    return;
                }

                bLButtonDown = true;
                m_StartPos = e.Location;
                sw.Start();
                bScroll = false;
                m_Speed = 0;

                int selX = 0;
                int selY = 0;
                bool bClickFlag = CheckClick(e.Location, ref selX, ref selY);

                if (bClickFlag)
                {
                    m_MouseDownPosY = selY;
                    m_CurrentRetsu = selX;
                    // The selection itself changes only in MouseUp, so a press followed by a drag
                    // never selects.
                    return;
                }
            }
            else if(_enableScrollBar)
            {
                if(rectScroll0.Contains(pos))
                {
                    //上ボタン
                    sw.Start();
                    bPushRollUp = true;
                    Invalidate();
                    return;
                }
                else if(rectScroll1.Contains(pos))
                {
                    //下ボタン
                    sw.Start();
                    this.bPushRollDown = true;
                    Invalidate();
                    return;
                }
            }
        }

        bool bScrollBar = false;

        /// <summary>
        /// Dragging up 60 pixels at RowHeight 25 gives an offset of 2 rows toward later rows,
        /// because integer division truncates toward zero; PosCheck then clamps the offset to the
        /// data range.
        /// </summary>
        private void GraphicalListView_MouseMove(object sender, MouseEventArgs e)
        {
            Point pos = e.Location;

            if (bLButtonDown)
            {
                //テーブル範囲のみ掴んだ時の処理を実施
                if (this.m_DispNum < m_SizeY)
                {
                    m_PosOffset = (m_StartPos.Y - pos.Y) / _rowHeight;
                    PosCheck(true);

                    bScroll = true;
                    Invalidate(false);
                }
            }
        }

        private bool bPushRollUp = false;
        private bool bPushRollDown = false;
        private bool bPushTable = false;

        /// <summary>
        /// The first matching case wins: committing a drag, a scroll button, a header click for
        /// sorting, then a cell click. After a committed drag no click is raised, and all press
        /// state is reset at the end whichever case ran.
        /// </summary>
        private void GraphicalListView_MouseUp(object sender, MouseEventArgs e)
        {
            Point pos = e.Location;

            // A drag that ends back on the starting row leaves m_PosOffset at 0 and falls through
            // to the click cases.
            if (bScroll && m_PosOffset != 0)
            {
                // スクロール中でマウスを話したときに処理
                m_Pos += m_PosOffset;
                m_PosOffset = 0;
                // メニュー位置の修正
                PosCheck(false);

                Invalidate(false);
            }
            else if (bScrollBar)
            {
                //スクロールバーのマウスダウン
                bScrollBar = false;
            }
            else if (bPushRollUp)
            {
                //上ボタンを押した
                RollUp();
            }
            else if (bPushRollDown)
            {
                //下ボタンを押した
                RollDown();
            }
            else
            {
                // タイトル用のソート処理
                Rectangle rect = GetTitleRect();
                if (EnableTitle && rect.Contains(pos) && this._enableSort)
                {
                    // The header is hit-tested with the column widths it is drawn with. If nothing
                    // matches, column 0 is sorted.
                    ZalratoSeparatableRectangle rectTitle = SeparateColumns(rect, 1);

                    int x = 0;
                    for (int i = 0; i < m_SizeX; i++)
                    {
                        if (rectTitle.GetSeparateRect(i, 0).Contains(pos))
                        {
                            x = i;
                            break;
                        }
                    }
                    // When the release point matches no header cell, x stays 0 and column 0 is
                    // sorted.
                    Sort(x);

                    Invalidate(false);
                }
                else
                {
                    // テーブル内容の挙動
                    // クリックの位置取得
                    int selX = 0;
                    int selY = 0;
                    bool bClickFlag = CheckClick(e.Location, ref selX, ref selY);

                    if (bClickFlag)
                    {
                        if (selY == m_MouseDownPosY)
                        {
                            // m_PosOffset is 0 here, so this is the row's display position; while
                            // a sort is active it differs from the m_pData row that m_pSortData
                            // maps it to.
                            m_CurrentGyou = selY + m_Pos;

                            // OnClickイベント発行
                            if (this.OnClickEvent != null)
                            {
                                EventArgsListView args = new EventArgsListView(ID, selX, m_CurrentGyou, e.Button);
                                this.OnClickEvent(sender, args);
                            }

                            Invalidate();
                        }
                    }
                }
            }

            this.bLButtonDown = false;
            this.bScroll = false;

            this.bLButtonDown = false;
            this.bScrollBar = false;

            this.bPushRollUp = false;
            this.bPushRollDown = false;
            this.bPushTable = false;

            sw.Stop();
            _speed = 1;

            Invalidate();
        }

        /// <summary>
        /// Rebuilds the grid that Paint drew, shrinking the height when all rows fit, so hit
        /// positions line up with the drawn cells. selY is a visible row from 0 to m_DispNum - 1,
        /// not a data row. The result is false, with both outputs -1, when the point misses or
        /// neither Selectable nor Editable is set.
        /// </summary>
        private bool CheckClick(Point point, ref int selX, ref int selY)
        {
            bool ret = false;
            selY = -1;
            selX = -1;

            Rectangle tableRect = GetTableRect();
            if(m_DispNum == m_SizeY)
            {
                tableRect.Height = _rowHeight * m_DispNum;
            }

            //位置特定
            ZalratoSeparatableRectangle tableRectangle = SeparateColumns(tableRect, m_DispNum);
            for (int y = 0; y < m_DispNum; y++)
            {
                for (int x = 0; x < m_SizeX; x++)
                {
                    Rectangle itemRect = tableRectangle.GetSeparateRect(x, y);
                    if (m_bEditable || m_bSelectable)
                    {
                        if (itemRect.Contains(point))
                        {
                            selX = x;
                            selY = y;
                            ret = true;
                            break;
                        }
                    }

                    if (ret == true)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Splits rect into columns for drawing and hit-testing alike: by TitleWidth when its first
        /// width is positive, else evenly across SizeX columns.
        /// </summary>
        private ZalratoSeparatableRectangle SeparateColumns(Rectangle rect, int rows)
        {
            if (m_pWidth[0] > 0)
            {
                int[] wk = new int[m_SizeX];
                Array.Copy(m_pWidth, wk, m_SizeX);
                return new ZalratoSeparatableRectangle(rect, wk, rows);
            }
            return new ZalratoSeparatableRectangle(rect, m_SizeX, rows);
        }

        /// <summary>
        /// WinForms raises MouseDoubleClick before the second MouseUp, so the row reported is the
        /// one set by the first click's MouseUp, together with the column from the latest
        /// MouseDown.
        /// </summary>
        private void GraphicalListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Rectangle tableRect = GetTableRect();
            if (m_DispNum == m_SizeY)
            {
                tableRect.Height = _rowHeight * m_DispNum;
            }

            if (!tableRect.Contains(e.Location))
            {
                return;
            }

            if (this.DoubleClick != null)
            {
                EventArgsListView args = new EventArgsListView(ID, m_CurrentRetsu , m_CurrentGyou, e.Button);
                this.DoubleClick(sender, args);
            }
        }

        /// <summary>
        /// With bOffset set, this clamps the drag offset. For example, with m_Pos 25, m_DispNum 19,
        /// SizeY 50 and offset 10, 25 + 10 + 19 = 54 exceeds 50, so the offset becomes 50 - 19 - 25
        /// = 6. Without it, m_Pos is clamped to the same range. Each branch fixes at most one bound
        /// and returns.
        /// </summary>
        private void PosCheck(bool bOffset)
        {
            if (bOffset)
            {
                //オフセットをもって表示が頭見切れていないか
                if (m_Pos + m_PosOffset < 0)
                {
                    m_PosOffset = -m_Pos;
                    return;
                }

                //オフセットを持って表示の最後が終端を超えていないか
                if (m_Pos + m_PosOffset + m_DispNum > this.m_SizeY)
                {
                    this.m_PosOffset = m_SizeY - m_DispNum - m_Pos;
                    return;
                }
            }
            else
            {
                //開始位置チェック
                if (m_Pos < 0)
                {
                    m_Pos = 0;
                    return;
                }

                //終了位置チェック
                if (m_Pos + m_DispNum > this.m_SizeY)
                {
                    this.m_Pos = m_SizeY - m_DispNum;
                }
            }
        }

        /// <summary>
        /// Fills output slot y by scanning every row not already placed in slots 0 to y-1 and
        /// taking the smallest (ascending) or largest (descending) key. Strict comparisons keep the
        /// earlier row on ties, and each slot rescans all rows and all earlier slots.
        /// </summary>
        private void Sort(int x)
        {
            _sortTarget = x;
            //初期化
            string[] data = new string[m_SizeY];
            for (int y = 0; y < m_SizeY; y++)
            {
                data[y] = m_pData[x, y];
                m_pSortData[y] = -1;
            }

            if (this.m_bSortSmall[x])
            {
                //昇順
                for (int y = 0; y < m_SizeY; y++)
                {
                    //比較対象の算出
                    double iSmall = 0;  // 比較対象
                    int iIndex= 0;

                    bool bFirst = true;
                    for(int i=0;i< m_SizeY;i++)
                    {
                        //すでにソート済みのデータは除外する
                        bool bUsedFlag = false;
                        for (int j = 0; j < y; j++)
                        {
                            if (m_pSortData[j] == i)
                            {
                                bUsedFlag = true;
                            }
                        }

                        if (!bUsedFlag)
                        {
                            double val = 0;
                            // A cell that parses as a double with the current culture is keyed by
                            // its numeric value; otherwise its key is the code of its first
                            // character, or 0 when empty. Numbers and text share one scale: "",
                            // "3" and "B" give keys 0, 3 and 66, so ascending order is "", "3",
                            // "B".
                            bool bValid = Double.TryParse(data[i], out val) ;
                            if (bValid)
                            {
                                //数値
                                if (bFirst)
                                {
                                    iSmall = val;
                                    iIndex = i;
                                    bFirst = false;
                                }
                                else
                                {
                                    if (iSmall > val)
                                    {
                                        iSmall = val;
                                        iIndex = i;
                                    }
                                }
                            }
                            else
                            {
                                //文字
                                if(data[i] == "")
                                {
                                    //からの場合
                                    val = 0;
                                }
                                else
                                {
                                    val = data[i][0];
                                }

                                if (bFirst)
                                {
                                    iSmall = val;
                                    iIndex = i;
                                    bFirst = false;
                                }
                                else
                                {
                                    if (iSmall > val)
                                    {
                                        iSmall = val;
                                        iIndex = i;
                                    }
                                }

                            }
                        }
                    }
                    //比較対象格納(ソート対象)
                    m_pSortData[y] = iIndex;
                }
            }
            else
            {
                //降順
                for (int y = 0; y < m_SizeY; y++)
                {
                    //比較対象の算出
                    double iSmall = 0;  // 比較対象
                    int iIndex = 0;

                    bool bFirst = true;
                    for (int i = 0; i < m_SizeY; i++)
                    {
                        //すでにソート済みのデータは除外する
                        bool bUsedFlag = false;
                        for (int j = 0; j < y; j++)
                        {
                            if (m_pSortData[j] == i)
                            {
                                bUsedFlag = true;
                            }
                        }

                        if (!bUsedFlag)
                        {
                            double val = 0;
                            // The descending pass uses the same keys with the comparison reversed,
                            // so the same example comes out as "B", "3", "".
                            bool bValid = Double.TryParse(data[i], out val);
                            if (bValid)
                            {
                                //数値
                                if (bFirst)
                                {
                                    iSmall = val;
                                    iIndex = i;
                                    bFirst = false;
                                }
                                else
                                {
                                    if (iSmall < val)
                                    {
                                        iSmall = val;
                                        iIndex = i;
                                    }
                                }
                            }
                            else
                            {
                                //文字
                                if (string.IsNullOrEmpty(data[i]))
                                {
                                    //からの場合
                                    val = 0;
                                }
                                else
                                {
                                    val = data[i][0];
                                }

                                if (bFirst)
                                {
                                    iSmall = val;
                                    iIndex = i;
                                    bFirst = false;
                                }
                                else
                                {
                                    if (iSmall < val)
                                    {
                                        iSmall = val;
                                        iIndex = i;
                                    }
                                }

                            }
                        }
                    }
                    //比較対象格納(ソート対象)
                    m_pSortData[y] = iIndex;
                }
            }

            for (int y = 0; y < m_SizeY; y++)
            {
                Debug.WriteLine(m_pSortData[y]);
            }

            // Toggled after sorting, so the next click on this column reverses the order while
            // other columns keep their own flags.
            this.m_bSortSmall[x] = !this.m_bSortSmall[x];
        }

        private void GraphicalListView_Resize(object sender, EventArgs e)
        {
            Rectangle rectScroll0 = GetScrollRect(0);
        }



        /// <summary>
        /// Moves up by the accelerated page size and stops at row 0, then raises the factor for the
        /// next timer step.
        /// </summary>
        private void RollUp()
        {
            //上方向へのスクロール
            m_Pos -= (int)(m_DispNum * _speed);

            if (m_Pos < 0)
            {
                m_Pos = 0;
            }

            _speed += _accel;
            Invalidate();
        }

        /// <summary>
        /// With SizeY 50 and 19 visible rows, a step from 0 lands at 19 because 38 is not above 49;
        /// a step from 19 lands at 38, which is pulled back to 31, the last full page.
        /// </summary>
        private void RollDown()
        {
            //下方向にスクロールした場合
            m_Pos += (int)(m_DispNum * _speed);
            if (m_Pos + m_DispNum > m_SizeY - 1)
            {
                this.m_Pos = m_SizeY - m_DispNum;
            }

            _speed += _accel;
            Invalidate();
        }

        /// <summary>
        /// The timer stays enabled and ticks at the WinForms default interval; it repeats a page
        /// step only while a scroll button is held and GetEllapseTimeMilliSecconds reports more
        /// than 500.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool bTimerFlag = sw.GetEllapseTimeMilliSecconds() > 500;

            if (bTimerFlag)
            {
                if (bPushRollUp)
                {
                    RollUp();
                }
                else if (bPushRollDown)
                {
                    RollDown();
                }
            }

        }
        #endregion メソッド

        /// <summary>
        /// Container that owns the timer, so Dispose releases the timer with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the timer already enabled and wires Paint and every mouse and resize handler
        /// except MouseWheel, which the constructor attaches.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // GraphicalListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GraphicalListView";
            this.Size = new System.Drawing.Size(394, 506);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GraphicalListView_Paint);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.GraphicalListView_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GraphicalListView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GraphicalListView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphicalListView_MouseUp);
            this.Resize += new System.EventHandler(this.GraphicalListView_Resize);
            this.ResumeLayout(false);

        }
    }
}
