using System;
using System.Drawing;

namespace JaldaLor
{
    /// <summary>
    /// Rotates points about an origin, in image coordinates: a positive angle turns clockwise on
    /// screen, the same sense as ZalratoMeasure.GetAngleDegree.
    /// </summary>
    public class ZalratoAxis
    {
        private Point m_OrgPos = new Point();

        public void SetOrgPos(Point pos)
        {
            m_OrgPos = pos;
        }

        //原点を中心に回転した座標
        public Point RotateDegree(Point pos, double degree)
        {
            double rad = degree * Math.PI / 180.0;
            double dx = pos.X - m_OrgPos.X;
            double dy = pos.Y - m_OrgPos.Y;
            double x = m_OrgPos.X + dx * Math.Cos(rad) - dy * Math.Sin(rad);
            double y = m_OrgPos.Y + dx * Math.Sin(rad) + dy * Math.Cos(rad);
            return new Point((int)Math.Round(x), (int)Math.Round(y));
        }
    }

    /// <summary>
    /// Maps positions from a source rectangle onto a destination rectangle, scaling each axis by
    /// the ratio of their sizes.
    /// </summary>
    public class ZalratoAxisConverter
    {
        private Rectangle m_RectSrc = new Rectangle(0, 0, 1, 1);
        private Rectangle m_RectDst = new Rectangle(0, 0, 1, 1);

        public void SetRectSrc(Rectangle rect)
        {
            m_RectSrc = rect;
        }

        public void SetRectDst(Rectangle rect)
        {
            m_RectDst = rect;
        }

        public Point Go(Point pos)
        {
            int x = m_RectDst.X + (int)((long)(pos.X - m_RectSrc.X) * m_RectDst.Width / m_RectSrc.Width);
            int y = m_RectDst.Y + (int)((long)(pos.Y - m_RectSrc.Y) * m_RectDst.Height / m_RectSrc.Height);
            return new Point(x, y);
        }

        public ZalratoRect Go(ZalratoRect rect)
        {
            ZalratoRect ret = new ZalratoRect();
            ret.SetRect(Go(rect.TopLeft), Go(rect.BottomRight));
            return ret;
        }
    }
}
