using System;
using System.Drawing;

namespace JaldaLor
{
    /// <summary>
    /// Distances and angles between points, in image coordinates (Y grows downward).
    /// </summary>
    public class ZalratoMeasure
    {
        //２点間の距離
        public static double GetDist(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static double GetDist(Point p1, Point p2)
        {
            return GetDist(p1.X, p1.Y, p2.X, p2.Y);
        }

        //startからendへの向き[度]。+Xが0度、+Yが90度
        public static double GetAngleDegree(Point start, Point end)
        {
            return Math.Atan2(end.Y - start.Y, end.X - start.X) * 180.0 / Math.PI;
        }
    }

    /// <summary>
    /// A point with double coordinates, such as a centre of gravity.
    /// </summary>
    public class ZalratoPointD
    {
        public double x = 0;
        public double y = 0;

        public void SetPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A rectangle with double edges.
    /// </summary>
    public class ZalratoRectD
    {
        public double left = 0;
        public double top = 0;
        public double right = 0;
        public double bottom = 0;
    }
}
