/*
 * Builds a grid from a fixed cell size instead of dividing a given area: cells of width by height
 * are laid out from a start point, row by row, and the outer rectangle is sized to fit them. The
 * cells fill the base class's list and counts, so GetSeparateRect and Where work on them
 * unchanged.
 */
using System.Collections.Generic;
using System.Drawing;

namespace JaldaLor
{
    public class ZalratoStackRectangle : ZalratoSeparatableRectangle
    {
        public ZalratoStackRectangle(Point startPos, int width, int height, int xnum, int ynum)
        {
            // Outer size is the cell size times the counts. Start (5, 5), width 20 and xnum 3 give
            // an outer width of 60, with cells at x 5, 25 and 45.
            _rect = new Rectangle(startPos.X,startPos.Y, width * xnum, height * ynum);
            _rect_list = new List<Rectangle>();
            _rect_list.Clear();
            Stack(startPos.X, startPos.Y, width, height, xnum, ynum);
        }

        private void Stack(int startX, int startY, int width, int height, int xnum, int ynum)
        {
            _rect_list.Clear();

            // A zero or negative count leaves the list empty and the counts unchanged.
            if (xnum <= 0 || ynum <= 0)
            {
                return;
            }

            _numX = xnum;
            _numY = ynum;

            double _W = width;
            double _H = height;

            for (int j = 0; j < _numY; j++)
            {
                for (int i = 0; i < _numX; i++)
                {
                    Rectangle rect = new Rectangle(
                        (int)((startX) + (_W * i)),
                        (int)((startY) + (_H * j)),
                        (int)_W,
                        (int)_H);
                    _rect_list.Add(rect);
                }
            }
        }
    }

}
