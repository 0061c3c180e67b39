/*
 * Groups runs of pixels into regions and merges regions that lie close together. A ZalratoProb
 * grows through Add, one ZalratoRegionSegment at a time. It keeps the pixel count, the bounding
 * box, optionally every pixel point, and both ends of each run as outline points. CalcFeature then
 * sets its centre of gravity from those points. ZalratoProbList holds the regions, drops small
 * ones, and in Linking merges pairs whose outlines come within a distance; it resets each absorbed
 * region so the compaction pass that follows removes it.
 */
using System;
using System.Drawing;

namespace JaldaLor
{
	public class ZalratoProb
	{
		private long m_PixCount = 0;				// 総画素数
		private ZalratoRect m_Rect = new ZalratoRect();			// 領域
		private double m_BrightAverage = 0;			// 明るさの平均
		private double m_GravX = 0;					// 重心
		private double m_GravY = 0;					// 重心
		/// <summary>
		/// Every pixel point of the region, filled only when Add is called with bMakeFifo;
		/// CalcFeature and GetAreaInCircle read it.
		/// </summary>
		private ZalratoFifo2 m_Fifo = new ZalratoFifo2();			// 領域の座標
		private int m_LinkCount = 0;				// リンクしたカウント（ 1:リンクなし > 1:リンクあり ）
		/// <summary>
		/// Start and end point of each added run; CalcDistance measures between these points.
		/// </summary>
		private ZalratoList<Point> m_OutLinePointList = new ZalratoList<Point>();	// 外郭座標リスト

		public ZalratoProb()
		{
			Init();
		}

		public long GetPixCount() { return m_PixCount; }
		public void SetPixCount(long val) { m_PixCount = val; }
		public ZalratoRect GetRect() { return m_Rect; }
		public void SetRect(ZalratoRect val) { m_Rect = val; }
		public double GetBrightAverage() { return m_BrightAverage; }
		public void SetBrightAverage(double val) { m_BrightAverage = val; }
		public double GetGravX() { return m_GravX; }
		public void SetGravX(double val) { m_GravX = val; }
		public double GetGravY() { return m_GravY; }
		public void SetGravY(double val) { m_GravY = val; }
		public int GetLinkCount() { return m_LinkCount; }
		public void SetLinkCount(int val) { m_LinkCount = val; }
		public ZalratoList<System.Drawing.Point> GetOutLinePointListPtr() { return m_OutLinePointList;}

		public void Init()
		{
			m_PixCount = 0;
			m_Rect.SetRectEmpty();
			m_BrightAverage = 0;
			m_GravX = 0;
			m_GravY = 0;
			m_Fifo.Init();
			m_LinkCount = 0;
			m_OutLinePointList.DeleteAll();
		}

		/// <summary>
		/// Takes every field from other; ZalratoProbList uses it to fill the fresh copies it keeps
		/// after filtering.
		/// </summary>
		public void CopyValue(ZalratoProb other)
		{
			m_PixCount = other.m_PixCount;
			m_Rect = other.m_Rect;
			m_BrightAverage = other.m_BrightAverage;
			m_GravX = other.m_GravX;
			m_GravY = other.m_GravY;
			m_Fifo = other.m_Fifo;
			m_LinkCount = other.m_LinkCount;
			m_OutLinePointList = other.m_OutLinePointList;
		}
		/// <summary>
		/// 描画処理
		/// </summary>
		/// <param name="pDC"></param>
		/// <param name="ClientRect"></param>
		/// <param name="ViewRect"></param>
		public void Draw(Graphics pDC, ZalratoRect ClientRect, ZalratoRect ViewRect)
		{
			// Maps the region's box from view coordinates to client coordinates before framing it
			// in yellow.
			ZalratoAxisConverter axis = new ZalratoAxisConverter();
			axis.SetRectSrc(ViewRect);
			axis.SetRectDst(ClientRect);

			ZalratoDC DC = new ZalratoDC(ref pDC);
			ZalratoRect rect = axis.Go(m_Rect);
			DC.FrameRect(rect, Color.Yellow, 4, 0, ZalratoDC.enRoundCornerType.All);
		}

		public void Add( ZalratoRegionSegment p, bool bMakeFifo )
		{
			m_PixCount += p.GetPixCount();
			// The first run sets the box outright while it is still null; each later run widens it
			// to cover the run's rect.
			if( m_Rect.IsRectNull() )
			{
				m_Rect = p.GetRect();
			}
			else
			{
				ZalratoRect rect = p.GetRect();
				m_Rect.left		= Math.Min( m_Rect.left, rect.left );
				m_Rect.right	= Math.Max( m_Rect.right, rect.right );
				m_Rect.top	    = Math.Min( m_Rect.top, rect.top);
				m_Rect.bottom	= Math.Max( m_Rect.bottom, rect.bottom );
			}
			if(bMakeFifo)
			{
				// Run ends are inclusive, so xs 3 and xe 5 add three points.
				for (int i = p.GetXs(); i <= p.GetXe(); i++)
				{
					Point pt = new Point(i, p.GetY());
					m_Fifo.AddTail(pt);
				}
			}

			// Both ends are stored even when xs equals xe, which gives the same point twice.
			Point pts = new Point(p.GetXs(), p.GetY());
			m_OutLinePointList.AddTail(pts);
			Point pte = new Point(p.GetXe(), p.GetY());
			m_OutLinePointList.AddTail(pte);

		}
		/// <summary>
		/// 円の中の有効点
		/// </summary>
		/// <param name="center"></param>
		/// <param name="radius"></param>
		/// <returns></returns>
		public int GetAreaInCircle(Point center, int radius)
		{
			int ret = m_Fifo.GetAreaInCircle(center, radius);
			return ret;
		}
		/// <summary>
		/// 自分とOtherをリンクする
		/// </summary>
		/// <param name="pOther"></param>
		public void Link(ZalratoProb pOther)
		{
			// Count-weighted merge: brightness 50 over 100 pixels and 90 over 300 pixels gives
			// (5000+27000)/400 = 80, and the centres of gravity merge the same way. tpx holds the
			// count from before the addition.
			long tpx = m_PixCount;
			m_PixCount += pOther.m_PixCount;
			m_Rect |= pOther.m_Rect;
			long pixsum = tpx + pOther.m_PixCount;
			if (pixsum > 0)
			{
				m_BrightAverage = (m_BrightAverage * tpx + pOther.m_BrightAverage * pOther.m_PixCount) / pixsum;
			}
			else
			{
				m_BrightAverage = 0;
			}
			if (pixsum > 0)
			{
				m_GravX = (m_GravX * tpx + pOther.m_GravX * pOther.m_PixCount) / pixsum;
				m_GravY = (m_GravY * tpx + pOther.m_GravY * pOther.m_PixCount) / pixsum;
			}
			else
			{
				m_GravX = 0;
				m_GravY = 0;
			}
			m_Fifo.Add(pOther.m_Fifo);
			m_LinkCount += pOther.GetLinkCount();
			m_OutLinePointList.Add(ref pOther.m_OutLinePointList);

		}

		/// <summary>
		/// The centre of gravity is the mean of the stored pixel points, divided as whole numbers,
		/// so x values 1 and 2 give 1, not 1.5. With no points it falls back to the box centre.
		/// </summary>
		public void CalcFeature()
		{
			if (m_Fifo.GetCount() > 0)
			{
				long sumx = 0;
				long sumy = 0;
				long count = 0;
				for (int l = m_Fifo.GetPointListPtr().GetCount(), i = 0; i < l; i++)
				{
					Point p = m_Fifo.GetPointListPtr().GetAt(i);
					sumx += p.X;
					sumy += p.Y;
					count++;
				}
				if (count > 0)
				{
					m_GravX = sumx / count;
					m_GravY = sumy / count;
				}
				else
				{
					m_GravX = m_Rect.CenterPoint().X;
					m_GravY = m_Rect.CenterPoint().Y;
				}
			}
			else
			{
				m_GravX = m_Rect.CenterPoint().X;
				m_GravY = m_Rect.CenterPoint().Y;
			}
		}

		/// <summary>
		/// 距離を計算する
		/// </summary>
		/// <param name="pOther"></param>
		/// <returns></returns>
		public double CalcDistance(ZalratoProb pOther)
		{
			double ret = 0;

			ZalratoMeasure measure = new ZalratoMeasure();
			// Shortest distance from any outline point here to any outline point there, checking
			// every pair; b marks that no distance has been taken yet. If either list is empty,
			// the two centres of gravity are compared instead.
			if (m_OutLinePointList.GetCount() > 0 && pOther.GetOutLinePointListPtr().GetCount() > 0)
			{
				double mindist = 0;
				bool b = true;
				for (int m = this.m_OutLinePointList.GetCount(), i = 0; i < m; i++)
				{
					Point p = this.m_OutLinePointList.GetAt(i);

					for (int n = pOther.GetOutLinePointListPtr().GetCount(), j = 0; j < n; j++)
					{
						Point pt = pOther.GetOutLinePointListPtr().GetAt(j);
						double dist = ZalratoMeasure.GetDist( p, pt);
						if (b || dist < mindist)
						{
							mindist = dist;
							b = false;
						}
					}
				}
				ret = mindist;
			}
			else
			{
				ret = ZalratoMeasure.GetDist( m_GravX, m_GravY , pOther.m_GravX, pOther.m_GravY);
			}

			return ret;
		}
	}
	public class ZalratoProbList
	{
		private ZalratoList<ZalratoProb> m_List = new ZalratoList<ZalratoProb>();

		public ZalratoProbList()
		{
			Init();
		}
		public void Init()
		{
			m_List.DeleteAll();
		}

		public long GetCount()
		{
			return m_List.GetCount();
		}
		public ZalratoProb GetAt(int id)
		{
			return m_List.GetAt(id);
		}
		public void AddTail(ZalratoProb p)
		{
			m_List.AddTail(p);
		}
		public void DeleteAll()
		{
			m_List.DeleteAll();
		}

		/// <summary>
		/// Keeps regions with at least limit pixels (limit 10 keeps a 10-pixel region), as fresh
		/// copies in their original order.
		/// </summary>
		public void DeleteSmallProb(int limit)
		{
			ZalratoProbList buf = new ZalratoProbList();
			for (int i = 0; i < m_List.GetCount(); i++)
			{
				ZalratoProb pt = m_List.GetAt(i);
				if (pt.GetPixCount() >= limit)
				{
					ZalratoProb p = new ZalratoProb();
					p.CopyValue(pt);
					buf.AddTail(p);
				}
			}
			DeleteAll();
			m_List = buf.m_List;
		}
		/// <summary>
		/// Both regions need at least target_pix pixels and must lie within distance of each other.
		/// The outer-loop region absorbs the inner one, and its grown outline is then tested
		/// against the remaining regions, so a chain of nearby regions can merge into one.
		/// </summary>
		private void Linking( int distance, int target_pix)
		{
			ZalratoProbList buf = new ZalratoProbList();

			for (int i = m_List.GetCount(), j = 0; j < i; j++)
			{
				ZalratoProb p = m_List.GetAt(j);
				for (int i2 = m_List.GetCount(), k = 0; k < i2; k++)
				{
					ZalratoProb pOther = m_List.GetAt(k);
					if (p != pOther && p.GetPixCount() >= target_pix)
					{
						double dist = p.CalcDistance( pOther);
						long otharea = pOther.GetPixCount();
						if (otharea >= target_pix && dist <= distance)
						{
							p.Link(pOther);
							// Init zeroes the absorbed region's pixel count, so with target_pix
							// above 0 it fails later tests, and the pass below drops it.
							pOther.Init();
						}
					}
				}
			}

			// Compaction keeps only regions that still have pixels, as fresh copies.
			long tcount = m_List.GetCount();
			for (int i = 0; i < tcount; i++)
			{
				ZalratoProb pt = m_List.GetAt( i );
				if (pt.GetPixCount() > 0)
				{
					ZalratoProb p = new ZalratoProb();
					p.CopyValue(pt);
					buf.AddTail(p);
				}
			}
			DeleteAll();
			m_List = buf.m_List;
		}

		/// <summary>
		/// Sets every region's centre of gravity; call it after all runs have been added.
		/// </summary>
		public void CalcFeature()
		{
			int count = m_List.GetCount();
			for (int i = 0; i < count; i++)
			{
				ZalratoProb p = m_List.GetAt(i);
				p.CalcFeature();
			}
		}

	}
}
