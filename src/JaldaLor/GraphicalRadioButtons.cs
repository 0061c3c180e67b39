/*
 * Draws a row or column of items from one ';'-separated string and reports clicks on them. Setting
 * DispData rebuilds _items. Painting and hit-testing both split the client area with GetItemRects,
 * so the cell that shows an item is the same cell a click maps back to. The item at _selectNo is
 * filled with SelectColor and the others with the base colour. MouseUp turns a click into an
 * index, may move the selection, and then raises OnClickEvent with the control's id and that
 * index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaLor
{
    /// <summary>
    /// Owner-drawn group of radio buttons. DispData holds the captions separated by ';' (an empty
    /// last item is left out); the items share the control side by side, or one above another
    /// when Orientation is enVertical. A click on an item selects it when Selectable is on, and
    /// raises OnClickEvent with the item's index.
    /// </summary>
    [DefaultProperty("DispData")]
    [DefaultEvent("OnClickEvent")]
    public class GraphicalRadioButtons : GraphicalCtrlBaseText
    {
        /// <summary>
        /// ID carries the sending control's id and SelectNo the clicked item's index, which is not
        /// the current selection when Selectable is off.
        /// </summary>
        public class EventArgsRadioButtons : EventArgs
        {
            public EventArgsRadioButtons(int id, int selectNo)
            {
                this.ID = id;
                this.SelectNo = selectNo;
            }

            public int ID { get; set; }
            public int SelectNo { get; set; }
        }
        public delegate void EventHandlerRadioButtons(object sender, EventArgsRadioButtons e);

        [Browsable(true)]
        [Category("○固有イベント")]
        [Description("OnClickEvent")]
        public event EventHandlerRadioButtons OnClickEvent;

        private string _dispData = "";
        private List<string> _items = new List<string>();
        /// <summary>
        /// Not checked against the item count; a value past the last item leaves no item drawn as
        /// selected.
        /// </summary>
        private int _selectNo = 0;

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("表示文字列（;区切り）")]
        public string DispData
        {
            get { return _dispData; }
            set
            {
                _dispData = value;
                // Cleared first because SepalateString appends to the list it is given, and the
                // old captions would otherwise stay.
                _items.Clear();
                ZalratoStringManager.SepalateString(value, ";", _items);
                // A trailing ';' yields an empty last item: "A;B;" gives A, B and "", and this
                // drops the "", leaving two items. Only one trailing empty item is removed.
                if (_items.Count > 0 && _items[_items.Count - 1] == "")
                {
                    _items.RemoveAt(_items.Count - 1);
                }
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("選択番号")]
        public int SelectNo
        {
            get { return _selectNo; }
            set
            {
                _selectNo = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Category("○固有パラメータ")]
        [Description("クリックで選択を変える")]
        public bool Selectable { get; set; }

        public GraphicalRadioButtons()
        {
            Selectable = true;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(this.GraphicalRadioButtons_Paint);
            this.MouseUp += new MouseEventHandler(this.GraphicalRadioButtons_MouseUp);
        }

        private ZalratoSeparatableRectangle GetItemRects()
        {
            bool vertical = (Orientation == GraphicalCtrlDefine.enumOrientation.enVertical);
            // At least one cell even with no items, so the area is never split into zero parts.
            // With three items, horizontal gives three columns by one row and vertical gives one
            // column by three rows.
            int count = Math.Max(_items.Count, 1);
            return new ZalratoSeparatableRectangle(new Rectangle(0, 0, this.Width - 1, this.Height - 1),
                vertical ? 1 : count, vertical ? count : 1);
        }

        private void GraphicalRadioButtons_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ZalratoDC dc = new ZalratoDC(ref g, 0, _font_name);
            ZalratoSeparatableRectangle rects = GetItemRects();
            bool vertical = (Orientation == GraphicalCtrlDefine.enumOrientation.enVertical);
            int r = GetCornerRoundSize();
            for (int i = 0; i < _items.Count; i++)
            {
                Rectangle rect = vertical ? rects.GetSeparateRect(0, i) : rects.GetSeparateRect(i, 0);
                // Shrinks each cell by 2 pixels on every side so that neighbouring items keep a
                // gap between their outlines.
                rect.Inflate(-2, -2);
                Color c = (i == _selectNo) ? SelectColor : CalcBaseColor();
                DrawBase(dc, rect, c, r);
                DrawLine(dc, rect, LineColor, LineWidth, r);
                DrawCaption(dc, rect, _items[i], TextColor);
            }
        }

        private void GraphicalRadioButtons_MouseUp(object sender, MouseEventArgs e)
        {
            int x = 0;
            int y = 0;
            // Where reports the column and row of the cell under the point; a click outside every
            // cell is ignored.
            if (!GetItemRects().Where(e.Location, ref x, ref y))
            {
                return;
            }
            // The grid has a single row or a single column, so the other coordinate is 0 and the
            // larger one is the item: the third cell of a vertical list gives x=0, y=2, index 2.
            int index = Math.Max(x, y);
            // With no items the one placeholder cell from GetItemRects can still be hit and give
            // index 0; this check keeps such a click from raising the event.
            if (index >= _items.Count)
            {
                return;
            }
            if (Selectable)
            {
                // Set through the property so that the new selection is repainted.
                SelectNo = index;
            }
            // Raised even when Selectable is off, so handlers see clicks without the selection
            // changing.
            if (OnClickEvent != null)
            {
                OnClickEvent(this, new EventArgsRadioButtons(this.id, index));
            }
        }
    }
}
