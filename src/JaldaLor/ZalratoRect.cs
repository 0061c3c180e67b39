/*
 * Holds an axis-aligned integer rectangle by its four edges, with right and bottom counted as
 * inside, so Width and Height add one to the edge difference. Construction from Rectangle, the
 * double variant, two points or a center, and SetRect all end in Normalize, which swaps edges so
 * left is at most right and top at most bottom. The property setters, the & and | operators and
 * OffsetRect write the fields without it. Implicit casts convert between these inclusive edges and
 * Rectangle's exclusive Right and Bottom.
 */
using System;
using System.Drawing ;

namespace JaldaLor
{
	public class ZalratoRect
	{
		public int _left ;		//==x座標
		/// <summary>
		/// Inclusive: a pixel at this x is inside the rectangle.
		/// </summary>
		public int _right ;		//==x座標＋幅
		public int _top ;		//==y座標
		public int _bottom ;	//==y座標＋高さ

		//初期化
		public ZalratoRect()
		{
			Init() ;
		}

		public ZalratoRect( ZalratoRectD val )
		{
			Init() ;
			// The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
			_left = (int)val.left ;
			_top = (int)val.top ;
			_right = (int)val.right ;
			_bottom = (int)val.bottom ;
			Normalize() ;
		}

		public ZalratoRect( Rectangle val )
		{
			Init() ;
			_left = val.X ;
			_top = val.Y ;
			// Example: Rectangle(10, 20, 5, 3) gives left 10, right 14, top 20, bottom 22, and
			// Width() gives back 5.
			_right = val.X+val.Width-1 ;
			_bottom = val.Y + val.Height -1;
			Normalize() ;
		}

		//コピーコンストラクタ
		public ZalratoRect(ZalratoRect rect){
			SetRect( rect.left , rect.top , rect.right , rect.bottom ) ;
		}
		
		public ZalratoRect( int left , int top , int right , int bottom ){
			SetRect( left , top , right , bottom ) ;
		}

		public ZalratoRect(Point center, int sizex, int sizey) {
			// Half sizes use integer division: center (10,10) with sizex 5 gives left 8 and right
			// 12, a width of 5.
			SetRect(center.X - sizex/2, center.Y-sizey/2, center.X+sizex/2, center.Y+sizey/2);
		}


		//キャスト
		public static implicit operator System.Drawing.Rectangle( ZalratoRect val ){
			// Width() and Height() add the one back, so the Rectangle's exclusive Right equals
			// right plus one.
			Rectangle ret = new Rectangle( 
				val.left , val.top , val.Width() , val.Height() ) ;
			return ret ;
		}

		public static implicit operator ZalratoRect( Rectangle val ){
			// Right and Bottom are exclusive, so one is taken off as in the constructor.
			ZalratoRect ret = new ZalratoRect(
				val.X , val.Y , val.Right - 1 , val.Bottom - 1 ) ;
			return ret ;
		}

		//矩形を初期化
		public void Init()
		{
			_left = 0 ;
			_right = 0	;
			_top = 0 ;
			_bottom = 0 ;
		}

		public void SetRectEmpty()
		{
			Init() ;
		}

		//矩形が空か判定する
		public bool IsRectNull()
		{
			// All-zero edges measure 1 by 1 through Width(), so this check is what makes the state
			// Init leaves count as null.
			if (_left == 0 && _right == 0 && _top == 0 && _bottom == 0)
			{
				return true;
			}

			// Width() is zero only when right is exactly one below left; negative widths are not
			// caught here.
			if (Width() == 0 || Height() == 0) {
				return true ;
			}

			return false;
		}

		public int left
		{
			get
			{
				return _left;
			}
			set
			{
				_left = value;
			}
		}

		public int top
		{
			get
			{
				return _top;
			}
			set
			{
				_top = value;
			}
		}

		public int right
		{
			get
			{
				return _right;
			}
			set
			{
				_right = value;
			}
		}

		public int bottom
		{
			get
			{
				return _bottom;
			}
			set
			{
				_bottom = value;
			}
		}

		//矩形の共通部分を取る &演算子
		public static ZalratoRect operator &( ZalratoRect rect1 , ZalratoRect rect2 )
		{
			ZalratoRect newrect = new ZalratoRect();
			// No Normalize runs, so for disjoint inputs right can end below left; IsRectEmpty then
			// reports true.
			newrect.left = Math.Max(rect1.left, rect2.left);
			newrect.right = Math.Min(rect1.right, rect2.right);
			newrect.top = Math.Max(rect1.top, rect2.top);
			newrect.bottom = Math.Min(rect1.bottom, rect2.bottom);
			return newrect ;
		}

		//矩形の和集合を取る |演算子
		public static ZalratoRect operator |(ZalratoRect rect1, ZalratoRect rect2)
		{
			ZalratoRect newrect = new ZalratoRect();
			// Gives the bounding box of both, which also covers any gap between them.
			newrect.left = Math.Min(rect1.left, rect2.left);
			newrect.right = Math.Max(rect1.right, rect2.right);
			newrect.top = Math.Min(rect1.top, rect2.top);
			newrect.bottom = Math.Max(rect1.bottom, rect2.bottom);
			return newrect ;
		}

		//２つの矩形が等しいか判定する==演算子
		public static bool operator ==(ZalratoRect rect1, ZalratoRect rect2)
		{
			bool flag = false; 
			// Casting to object compares references and avoids calling this operator recursively.
			if ((object)rect2 == null)
			{
				return (object)rect1 == null;
			}
			if ((object)rect1 == null)
			{
				return false;
			}
			if ( (rect1.left == rect2.left) 
				&& (rect1.right == rect2.right)
				&& (rect1.top == rect2.top)
				&& (rect1.bottom == rect2.bottom) )
			{
				flag = true;
			}
			return flag;
		}

		//２つの矩形が等しくないか判定する!=演算子
		public static bool operator !=(ZalratoRect rect1, ZalratoRect rect2)
		{
			bool flag = !(rect1 == rect2) ;
			return flag ;
		}

		//指定した座標が矩形内に存在するか確認する
		public bool PtInRect(Point pos)
		{
			bool flag = true;
			// Both edges are inclusive, so a point on right or bottom is inside.
			if (pos.X < _left || pos.X > _right || pos.Y < _top || pos.Y > _bottom)
			{
				flag = false;
			}
			return flag;
		}

		//矩形をDrawing.Rectangle型にして返す
		public Rectangle GetRectangle()
		{
			Rectangle rect = new Rectangle(_left, _top, Width(), Height());
			return rect;
		}

		//矩形の座標を引数に基づいて設定する
		public void SetRect(int left, int top, int right, int bottom)
		{
			_left = left;
			_top = top;
			_right = right;
			_bottom = bottom;
			Normalize();
		}

		public void SetRect(Point p1, Point p2)
		{
			_left = p1.X;
			_top = p1.Y;
			_right = p2.X;
			_bottom = p2.Y;
			Normalize();
		}
		
		//左右・上下の座標を正規化する
        private void Normalize()
		{
			int num = 0;
			if (_left > _right)
			{
				num = _left;
				_left = _right;
				_right = num;
			}
			if (_top > _bottom)
			{
				num = _top;
				_top = _bottom;
				_bottom = num;
			}
		}

		//矩形の中点を求める
		public Point CenterPoint()
		{
			Point p = new Point();
			// Integer division truncates toward zero: left 10 and right 14 give 12, left -3 and
			// right 0 give -1.
			p.X = (_left + _right) / 2;
			p.Y = (_top + _bottom) / 2;
			return p;
		}

		//空の矩形かどうか確認する
		public bool IsRectEmpty()
		{
			bool flag = true ;
			// Any width or height below one is empty; the all-zero rectangle measures 1 by 1 and
			// is not empty here, though IsRectNull calls it null.
			if(Width()> 0 && Height()>0 ){
				flag = false; 
			}
			return flag ;
		}

		//矩形の左上の座標のPointを返す
		public Point TopLeft
		{
			get
			{
				Point p = new Point();
				p.X = _left;
				p.Y = _top;
				return p;
			}
		}

		//矩形の右下の座標のPointを返す
		public Point BottomRight
		{
			get
			{
				Point p = new Point();
				p.X = _right;
				p.Y = _bottom;
				return p;
			}
		}

		//矩形の左下の座標のPointを返す
		public Point BottomLeft
		{
			get
			{
				Point p = new Point();
				p.X = _left;
				p.Y = _bottom;
				return p;
			}
		}

		//矩形の右上の座標のPointを返す
		public Point TopRight
		{
			get
			{
				Point p = new Point();
				p.X = _right;
				p.Y = top;
				return p;
			}
		}


		//矩形の幅を返す
		public int Width()
		{
			int num = (_right - _left) + 1;
			return num;
		}

		//矩形の高さを返す
		public int Height()
		{
			int num = (_bottom - _top) + 1;
			return num;
		}

		//矩形を与えられた量だけ移動する
		public void OffsetRect(int x, int y)
		{
			// Every edge moves by the same amount, so order and size are kept and no Normalize is
			// needed.
			_left += x;
			_top += y;
			_right += x;
			_bottom += y;
		}

		//矩形を与えられた量だけ移動する
		public void OffsetRect(Point offset)
		{
			_left += offset.X ;
			_top += offset.Y ;
			_right += offset.X ;
			_bottom += offset.Y ;
		}



		//引数のxで水平方向を、ｙで垂直方向に拡弛する
		public void InflateRect(int x, int y)
		{
			// Negative amounts shrink the rectangle.
			_left -= x;
			_top -= y;
			_right += x;
			_bottom += y;
			// Shrinking past zero collapses that axis to its midpoint: left 10, right 14 with x -3
			// gives 13 and 11, then both 12, a width of 1.
			if (_left > _right)
			{
				int num = (_left + _right) / 2;
				_left = num;
				_right = num;
			}
			if (_top > _bottom)
			{
				int num2 = (_top + _bottom) / 2;
				_top = num2;
				_bottom = num2;
			}
		}
	}
}
