/*
 * Splits one rectangle into a grid of cells stored row by row in _rect_list, either evenly or with
 * column widths given as percentages. A constructor stores the outer rectangle and calls one
 * Separate overload, which fixes _numX and _numY. GetSeparateRect and Where then read the list
 * through the index x + y * _numX, so they depend on that call having run. The setters change only
 * the outer rectangle, not the cells already built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace JaldaLor
{
    public class ZalratoSeparatableRectangle
    {
        /// <summary>
        /// Outer rectangle; the accessors and setters at the end of the class read and change it.
        /// </summary>
        protected Rectangle _rect;
        /// <summary>
        /// Cells in row-major order (row 0 left to right, then row 1), matching the index used by
        /// GetSeparateRect.
        /// </summary>
        protected List<Rectangle> _rect_list;
        /// <summary>
        /// Column and row counts. They start at zero and keep their old values when a Separate call
        /// returns early on a non-positive count.
        /// </summary>
        protected int _numX;
        protected int _numY;

        /// <summary>
        /// Leaves _rect_list null and both counts at zero, so Where returns false at once.
        /// </summary>
        public ZalratoSeparatableRectangle()
        {
            _rect = new Rectangle();
        }

        public ZalratoSeparatableRectangle(Rectangle rect, int xnum, int ynum)
        {
            _rect = rect;
            _rect_list = new List<Rectangle>();
            _rect_list.Clear();
            Separate(xnum, ynum);
        }

        public ZalratoSeparatableRectangle(Rectangle rect, int[] xSizeRateArray, int ynum)
        {
            _rect = rect;
            _rect_list = new List<Rectangle>();
            _rect_list.Clear();
            Separate(xSizeRateArray, ynum);
        }

        /// <summary>
        /// End coordinates are inclusive: xs 0 and xe 99 give a width of 100.
        /// </summary>
        public ZalratoSeparatableRectangle(int xs, int ys, int xe, int ye, int xnum, int ynum)
        {
            _rect = new Rectangle(xs, ys, xe - xs + 1, ye - ys + 1);
            _rect_list = new List<Rectangle>();
            _rect_list.Clear();
            Separate(xnum, ynum);
        }

        private void Separate(int xnum, int ynum)
        {
            _rect_list.Clear();

            // A zero or negative count leaves the list empty.
            if (xnum <= 0 || ynum <= 0)
            {
                return;
            }

            _numX = xnum;
            _numY = ynum;

            // Cell size is kept as a double so each cell's offset is computed from the exact share
            // and only then truncated. For a 100-wide rectangle at Left 10 split in 3, columns
            // start at 10, 43 and 76, each 33 wide.
            double width = _rect.Width / (double)_numX;
            double height = _rect.Height / (double)_numY;

            for (int j = 0; j < _numY; j++)
            {
                for (int i = 0; i < _numX; i++)
                {
                    Rectangle rect = new Rectangle(
                        (int)((_rect.Left) + (width * i)),
                        (int)((_rect.Top) + (height * j)),
                        (int)width,
                        (int)height);
                    _rect_list.Add(rect);
                }
            }
        }

        private void Separate(int[] xSizeRateArray, int ynum)
        {
            _rect_list.Clear();

            int xnum =  xSizeRateArray.Length;
            if (xnum <= 0 || ynum <= 0)
            {
                return;
            }

            _numX = xnum;
            _numY = ynum;

            double height = _rect.Height / (double)_numY;

            for (int j = 0; j < _numY; j++)
            {
                int xbase = 0;
                int xsum = 0;
                for (int i = 0; i < _numX; i++)
                {
                    xsum += xSizeRateArray[i];
                    // Each entry is a percentage of the outer width, and edges come from running
                    // sums, so rounding does not build up across columns. Rates {30, 70} on width
                    // 200 give a cell at 0 that is 60 wide and one at 60 that is 140 wide. The row
                    // is fully covered only when the rates sum to 100.
                    int xs = (xbase * _rect.Width) / 100;
                    int xe = (xsum * _rect.Width) / 100;
                    int w = xe - xs;
                    Rectangle rect = new Rectangle(
                        (_rect.Left) + xs,
                        (int)((_rect.Top) + (height * j)),
                        w,
                        (int)height);
                    _rect_list.Add(rect);

                    xbase += xSizeRateArray[i];
                }
            }
        }

        /// <summary>
        /// The index is column plus row times _numX, so coordinates outside the grid land on
        /// another cell or past the end of the list.
        /// </summary>
        public Rectangle GetSeparateRect(int x, int y)
        {
            int no = x + (y * _numX);
            Rectangle rect = _rect_list[no];
            return rect;
        }

        /// <summary>
        /// Scans rows top to bottom and returns the first cell whose Contains holds, writing its
        /// column and row to rX and rY. On false the ref values are left as they were. Contains
        /// excludes the right and bottom edge, so a point on a shared border belongs to the next
        /// cell.
        /// </summary>
        public bool Where(Point pos, ref int rX, ref int rY)
        {
            if (_numX == 0 || _numY == 0)
            {
                return false;
            }

            for (int j = 0; j < _numY; j++)
            {
                for (int i = 0; i < _numX; i++)
                {
                    Rectangle rect = GetSeparateRect(i, j);
                    if (rect.Contains(pos) == true)
                    {
                        rX = i;
                        rY = j;
                        return true;
                    }
                }
            }
            return false;
        }

        public int GetHeight()
        {
            return _rect.Height;
        }

        public int GetWidht()
        {
            return _rect.Width;
        }

        public int GetTop()
        {
            return _rect.Top;
        }

        public int GetBottom() { return _rect.Bottom; }

        /// <summary>
        /// Keeps Top and sets Height so that Bottom becomes val; the cells are not rebuilt.
        /// </summary>
        public void SetBottom(int val)
        {
            _rect.Height = val - _rect.Top;
        }

        /// <summary>
        /// Moving Y keeps Height, so Bottom moves by the same amount, and the cells are not
        /// rebuilt.
        /// </summary>
        public void SetTop(int val)
        {
            _rect.Y = val;
        }
    }
}
