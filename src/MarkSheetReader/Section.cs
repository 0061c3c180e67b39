/*
 * Keeps one section rectangle and a list of part rectangles in image coordinates, and lets the
 * editor shape them: rectangles are built from start and end points, corners are hit-tested near a
 * point, and corners are moved to a point. The part methods take an index into PartRectList and
 * copy the Rectangle out and back, because Rectangle is a struct and a list element cannot be
 * changed in place.
 */
using System.Collections.Generic;
using System.Drawing;
using JaldaLor;
using System.Xml.Serialization;

namespace MarkSheetReader
{
	public class Section
	{
		public const int MaxArea = 3;

		Rectangle		_rect = new Rectangle();

		List<Rectangle>	_partRectList = new List<Rectangle>();


		public void SetRectStartPos(int x, int y)
		{
			_rect.X = x;
			_rect.Y = y;
		}
		public void SetRectEndPos(int x, int y)
		{
			// The end point is inclusive: start (10,20) to end (19,29) gives a 10×10 rectangle.
			_rect.Width = x - _rect.X + 1;
			_rect.Height = y - _rect.Y + 1;
		}

		public void ClearRect()
		{
			_rect = new Rectangle();
		}
		public void ClearPartRect(int id)
		{
			_partRectList[id] = new Rectangle();
		}
		public void SetPartRectStartPos(int id,int x,int y)
		{
			Rectangle r = _partRectList[id];
			r.X = x;
			r.Y = y;
			_partRectList[id] = r;
		}
		public void SetPartRectEndPos(int id, int x, int y)
		{
			Rectangle r = _partRectList[id];
			// Unlike the section rectangle, a part takes end minus start with no +1, so (10,20) to
			// (19,29) gives 9×9.
			r.Width		= x - r.X;
			r.Height	= y - r.Y;
			_partRectList[id] = r;

		}

		public enum CornerType
		{
			LeftTop     = 0,
			LeftBottom  = 1,
			RightTop    = 2,
			RightBottom = 3,
		};

		public Rectangle Rect
		{
			get
			{
				return _rect;
			}
			set
			{
				_rect = value;
			}
		}
		public List<Rectangle> PartRectList
		{
			get 
			{ 
				return _partRectList; 
			}
			set 
			{
				_partRectList = value; 
			}
		}
		public Section()
		{
			Clear();
		}
		public void Clear()
		{
			_rect = new Rectangle();
			_partRectList.Clear();
		}
		public int IsOnCorner(Point pos)
		{
	
			int ret = IsOnCornerSub(_rect, pos);

			return ret;
		}
		public int IsOnCornerPart(int no,Point pos)
		{

			int ret = IsOnCornerSub(_partRectList[no], pos);

			return ret;
		}

		public int IsOnCornerSub(Rectangle Rect,Point pos)
		{
			ZalratoRect rect = new ZalratoRect(Rect);

			// A point counts as on a corner when its distance to that corner is under 10, and -1
			// means no corner is near. Later checks override earlier ones, so when corners lie
			// that close together, RightBottom wins over the others.
			int range	= 10;
			int ret		= -1;
			// left top
			if (ZalratoMeasure.GetDist(pos, rect.TopLeft) < range)
			{
				ret = (int)CornerType.LeftTop;
			}
			// left bottom
			if (ZalratoMeasure.GetDist(pos, rect.BottomLeft) < range)
			{
				ret = (int)CornerType.LeftBottom;
			}
			// right top
			if (ZalratoMeasure.GetDist(pos, rect.TopRight) < range)
			{
				ret = (int)CornerType.RightTop;
			}
			// right bottom
			if (ZalratoMeasure.GetDist(pos, rect.BottomRight) < range)
			{
				ret = (int)CornerType.RightBottom;
			}
			return ret;
		}

		public void MoveCorner(int corner,Point pos)
		{
			MoveCornerSub(corner, ref _rect, pos);
		}
		public void MoveCornerPart(int no, int corner, Point pos)
		{
			Rectangle Rect = _partRectList[no];
			MoveCornerSub(corner, ref Rect, pos);
			_partRectList[no] = Rect;
		}

		public void MoveCornerSub(int corner,ref Rectangle Rect, Point pos)
		{
			ZalratoRect rect = new ZalratoRect(Rect);

			// Only the two edges that meet at the chosen corner move; a corner value outside 0 to
			// 3 moves none.
			switch ((CornerType)corner)
			{
				case CornerType.LeftTop:
					rect.left	= pos.X;
					rect.top	= pos.Y;
					break;
				case CornerType.LeftBottom:
					rect.left	= pos.X;
					rect.bottom = pos.Y;
					break;
				case CornerType.RightTop:
					rect.right	= pos.X;
					rect.top	= pos.Y;
					break;
				case CornerType.RightBottom:
					rect.right	= pos.X;
					rect.bottom = pos.Y;
					break;
			}
			Rect = rect;
		}

	}

}
