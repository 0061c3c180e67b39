/*
 * Measures images held as one byte per pixel inside a rectangle: an edge position from a
 * projection histogram, binary and brightness-weighted centroids, mean, maximum and minimum
 * levels, counts of qualifying pixels, and template matching. The setters store the scan
 * direction, the bright or dark target, the axis and the threshold in fields. SearchEdge reads
 * those settings, and CompareThreshold uses the target and threshold for the binary centroid and
 * count methods. Every method that reads pixels directly calls LockMemory, walks each row from the
 * pointer GetMemoryPtr returns at the row's left edge, and calls UnlockMemory afterwards. The
 * centroid methods intersect the rect with the image and exclude its right and bottom edges, while
 * Average, Max, Min and Count use the rect as given and include both edges.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JaldaLor
{
	/// <summary>
	///画像サーチ
	/// </summary>
	public class ZalratoMeasureMemory
	{
		/// <summary>
		/// StartEnd scans the histogram from index 0 upward and EndStart from the last index
		/// downward; only SearchEdge reads this setting.
		/// </summary>
		public enum SearchDirection
		{
			SearchDirection_StartEnd,
			SearchDirection_EndStart
		}
		private SearchDirection m_SearchDirection = SearchDirection.SearchDirection_StartEnd;

		/// <summary>
		/// Bright passes values strictly above the threshold and Dark passes values strictly below
		/// it, both in CompareThreshold and in SearchEdge.
		/// </summary>
		public enum SearchTarget
		{
			SearchTarget_Dark,
			SearchTarget_Bright
		}
		private SearchTarget m_SearchTarget = SearchTarget.SearchTarget_Bright;

		/// <summary>
		/// Selects the projection SearchEdge builds and whether the found index is offset by
		/// rect.left or by rect.top.
		/// </summary>
		public enum SearchAxis
		{
			SearchAxis_X,
			SearchAxis_Y
		}
		private SearchAxis m_SearchAxis;

		private Point m_StartPoint = new Point();		//探索領域の始点
		private Point m_EndPoint = new Point();		//探索領域の終点
		/// <summary>
		/// A per-pixel level: CompareThreshold uses it directly, and SearchEdge multiplies it by
		/// the rect's extent.
		/// </summary>
		private byte m_Threshold;				//探索基準輝度
		private byte m_Threshold2;				//探索基準輝度2

		//計測されたサイズ
		private long m_GravityPixel;
		private long m_GravityPixelX;
		private long m_GravityPixelY;

		////////////////////////////////////////////////////////////////
		//コンストラクタ
		public ZalratoMeasureMemory()
		{
			Init();
		}
		//すべてを初期化する(コンストラクタ共通処理用)
		private void Init()
		{
			//データをセットする
			SetSearchDirection_StartEnd();
			// With threshold 0, Bright passes every pixel above 0, while Dark passes none because
			// a byte is never below 0.
			SetThreshold(0);	//取得されないデータは最小のしきい値
			SetThreshold2(0);	//取得されないデータは最小のしきい値
			SetSearchAxisX();
			SetSearchTarget_Bright();

			//計測パラメータ
			m_GravityPixelX = 0;
			m_GravityPixelY = 0;
			m_GravityPixel = 0;
		}

		////////////////////////////////////////////////////////////////
		//メンバ関数
		//方向
		//探索方向 始点→終点
		public void SetSearchDirection_StartEnd()
		{
			this.m_SearchDirection = SearchDirection.SearchDirection_StartEnd;
		}
		//探索方向 終点→始点
		public void SetSearchDirection_EndStart()
		{
			this.m_SearchDirection = SearchDirection.SearchDirection_EndStart;
		}
		//探索方向が正かどうか？
		private bool IsSearchDirection_StartEnd()
		{
			return (m_SearchDirection == SearchDirection.SearchDirection_StartEnd);
		}
		//探索方向が負かどうか？
		private bool IsSearchDirection_EndStart()
		{
			return (m_SearchDirection == SearchDirection.SearchDirection_EndStart);
		}

		////////////////////////////////////////////////////////////////
		//輝度にたいして
		public void SetSearchTarget_Bright()
		{
			this.m_SearchTarget = SearchTarget.SearchTarget_Bright;
		}
		public void SetSearchTarget_Dark()
		{
			this.m_SearchTarget = SearchTarget.SearchTarget_Dark;
		}
		//明、暗のどちらを探索しているか？
		private bool IsSearchTarget_Bright()
		{
			return (m_SearchTarget == SearchTarget.SearchTarget_Bright);
		}
		private bool IsSearchTarget_Dark()
		{
			return (m_SearchTarget == SearchTarget.SearchTarget_Dark);
		}

		//サーチ軸
		private bool IsSearchAxisX()
		{
			return (m_SearchAxis == SearchAxis.SearchAxis_X);
		}
		public void SetSearchAxisX()
		{
			m_SearchAxis = SearchAxis.SearchAxis_X;
		}
		private bool IsSearchAxisY()
		{
			return (m_SearchAxis == SearchAxis.SearchAxis_Y);
		}
		public void SetSearchAxisY()
		{
			m_SearchAxis = SearchAxis.SearchAxis_Y;
		}

		//取得データは１つ
		private byte GetThreshold() { return m_Threshold; }
		public void SetThreshold(byte val) { m_Threshold = val; }

		private byte GetThreshold2() { return m_Threshold2; }
		public void SetThreshold2(byte val) { m_Threshold2 = val; }

		/// <summary>
		///射影ヒストグラムからしきい値を超える位置を探索する
		/// </summary>
		/// <param name="pMem">検索画像</param>
		/// <param name="rect">検索範囲を内包する長方形</param>
		/// <returns> 0以上：しきい値を超えた場所
		///			 -1：失敗
		///</returns>
		public int SearchEdge(ZalratoMemory pMem, ZalratoRect rect)
		{
			// The threshold is multiplied by the rect height on the X axis, or the width on the Y
			// axis, so it compares with each histogram entry as a total over that many pixels;
			// e.g. threshold 100 and height 10 give 1000, and entries [800, 950, 1200] searched
			// Bright from the start stop at index 2.
			int pos = 0;
			ZalratoHistgram hist = new ZalratoHistgram();
			long sum = 0;

			//Ｘ軸準拠の移動平均値を求める場合
			if (IsSearchAxisX())
			{
                //しきい値等を求める →和にする
				sum = GetThreshold() * rect.Height();

				//ｙ方向の射影　→　ヒストグラムを作る
				hist.MakeProjectionSumX(pMem, rect, 0xff, 0, 0);
			}
			else
			{
                //Ｙ軸準拠
				//求める座標の行数分のしきい値を足してしきい値を作成する
				//つまり、しきい値を値数で割らないので、実際は和になっている
				sum = GetThreshold() * rect.Width();

				hist.MakeProjectionSumY(pMem, rect, 0xff, 0, 0);
			}

			//グラフの前から走査していく
			if (IsSearchDirection_StartEnd())
			{
                //ヒストグラムのサイズ
				int i = 0;

                int iSize = hist.GetSize();

				// Bright skips entries at or below the scaled threshold and stops at the first one
				// above it, while Dark stops at the first entry strictly below it; an entry equal
				// to it never matches.
				for (i = 0; i < iSize; i++)
				{
					long val = hist.GetData(i);

					//明、暗のどちらを探索しているか？
					if (IsSearchTarget_Bright())
					{
                        //しきい値より大きい
						if (val <= sum)
                        {
							continue;
						}
						else
						{
							pos = i;
							break;
						}
					}
					else
					{
                        //しきい値より小さい
						if (val < sum)
						{
							pos = i;
							break;
						}
					}
				}
				//見つからなかったとき
				if (i == iSize)
				{
					// Running off the end leaves i equal to the histogram size.
					return (-1);
				}
			}
			else
			{
				//グラフの後ろから走査していく
				int i;
				// Uses the same tests as the forward scan, so it returns the last qualifying index
				// instead of the first.
				for (i = hist.GetSize() - 1; i >= 0; i--)
				{
					// In the backward scan, running off the front leaves i at -1.
					long val = hist.GetData(i);

					//明、暗のどちらを探索しているか？
					if (IsSearchTarget_Bright())
					{
						if (val <= sum)
						{
							continue;
						}
						else
						{
							pos = i;
							break;
						}
					}
					else
					{
						if (val < sum)
						{
							pos = i;
							break;
						}
					}
				}
				//見つからなかったとき
				if (i < 0)
				{
					return (-1);
				}
			}

			//Ｘ軸準拠の場合
			if (IsSearchAxisX())
			{
				// The histogram index counts from the rect's edge, and adding rect.left or
				// rect.top turns it into an image coordinate; e.g. index 2 with rect.left 30
				// returns 32.
				pos += rect.left;
			}
			else
			{
                pos += rect.top;
			}

			return pos;
		}

		////////////////////////////////////////////////////////////////
		//重心計算
		//重心（２値）
		public ZalratoPointD SearchGravityMono(ZalratoMemory pMem, ZalratoRect rect, int mabiki)
		{
            //結果確保用
			ZalratoPointD ret = new ZalratoPointD();

			// The centroid is the plain mean of the coordinates of pixels that pass
			// CompareThreshold, each pixel weighted equally.
			long sumPosX = 0; //重心Ｘ座標の和
			long sumPosY = 0; //重心Ｙ座標の和
			long pixel = 0; //演算個数

			//演算用に画像の排他処理
			pMem.LockMemory();

			unsafe
			{
                byte* ptr = null;

				//ZalratoRect,ZalratoMemoryの共通領域を取り出す。
				rect = rect & pMem.GetRect();

				// Rows are sampled every mabiki+1, so mabiki 0 reads every row and 1 every other
				// row, while every column of a sampled row is read.
				int miru = mabiki + 1;

				m_GravityPixel = 0; //演算個数を保存

				//演算範囲から走査開始
				for (int j = rect.top; j < rect.bottom; j += miru)
				{
					//左端ポインタ座標を決める
					ptr = pMem.GetMemoryPtr(rect.left, j);
					//各行を走査
					for (int i = rect.left; i < rect.right; i++)
					{
						//データ取得
						byte val = *ptr++;

						//データを取りだす
						bool valDark = CompareThreshold((byte)val);

						//しきい値条件を満たす画素について
						//Ｘ座標の和、Ｙ座標の和、演算個数を求める
						if (valDark)
						{
							// e.g. qualifying pixels at (2,3) and (4,5) give the centroid (3,4).
							sumPosX += i;
							sumPosY += j;
							pixel++;
						}
					}
				}

			}

            //全体分を割れば、重心が求まる
			if (pixel != 0)
			{
				// With no qualifying pixel, the returned point keeps the default state of a new
				// ZalratoPointD.
				ret.SetPoint((double)sumPosX / (double)pixel, (double)sumPosY / (double)pixel);
			}

            //演算個数を保存
			m_GravityPixel = pixel;

            //メモリの排他を解除
			pMem.UnlockMemory();

            //結果を返却
			return ret;
		}

		//重心（２値）円内を演算
		public ZalratoPointD SearchGravityMono(ZalratoMemory pMem, Point center, int radius)
		{
			// Works like the rect overload but over the disc of the given radius around center,
			// and it reads every row with no thinning.
			ZalratoPointD ret = new ZalratoPointD();

			ZalratoMeasure tmeas = new ZalratoMeasure();

			long sumPosX = 0;	//重心Ｘ座標の和
			long sumPosY = 0;	//重心Ｙ座標の和
			long pixel = 0;	//演算個数

			//矩形範囲
			int top = center.Y - radius;
			// The bounding box spans 2*radius per axis, bottom and right included. When clipped at
			// the far edges it ends at size-1.
			int bottom = top + (radius * 2);
			int left = center.X - radius;
			int right = left + (radius * 2);

			//矩形が画像内かチェック
			if (top < 0)
			{
				top = 0;
			}
			// The box includes its far edges, so it is capped at the last valid row and column
			// rather than at the size.
			if (bottom > pMem.GetSizeY() - 1)
			{
				bottom = pMem.GetSizeY() - 1;
			}
			if (left < 0)
			{
				left = 0;
			}
			if (right > pMem.GetSizeX() - 1)
			{
				right = pMem.GetSizeX() - 1;
			}

			//画像の排他処理
			pMem.LockMemory();

			unsafe
			{
				byte* ptr = null;

				for (int j = top; j <= bottom; j++)
				{
					//左端ポインタ座標を決める
					ptr = pMem.GetMemoryPtr(left, j);
					for (int i = left; i <= right; i++)
					{
						byte val = *ptr++;
						// e.g. center (10,10) with radius 2 gives the box 8..12; the pixel (12,11)
						// scores 4+1=5 > 4 and is skipped, while (12,10) scores exactly 4 and is
						// kept.
						if( ((long)(j - center.Y) * (j - center.Y))
							+ ((long)Math.Abs(i - center.X) * Math.Abs(i - center.X))
							<= (radius * radius) )
						{
							//円内なら
							//データを取りだす
							bool valDark = CompareThreshold((byte)val);

							//しきい値条件を満たせば演算対象
							if (valDark)
							{
								sumPosX += i;
								sumPosY += j;
								pixel++;
							}
						}
					}
				}
			}

			pMem.UnlockMemory();

			//全体分を割る
			if (pixel != 0)
			{
				ret.SetPoint((double)sumPosX / (double)pixel, (double)sumPosY / (double)pixel);
			}

			m_GravityPixel = pixel;
			return ret;
		}

		//Ｘ方向グレー重心
		public int SearchGravityGrayX(ZalratoMemory pMem, ZalratoRect rect, byte upper, byte lower)
		{
			int ret;
			// dir 0 makes SearchGravityGray weight the x coordinates.
			ret = SearchGravityGray(pMem, rect, 0, upper, lower);
			return ret;
		}
		//Ｙ方向グレー重心
		public int SearchGravityGrayY(ZalratoMemory pMem, ZalratoRect rect, byte upper, byte lower)
		{
			int ret;
			// Any nonzero dir, here 1, weights the y coordinates.
			ret = SearchGravityGray(pMem, rect, 1, upper, lower);
			return ret;
		}
		//グレー重心
		public int SearchGravityGray(ZalratoMemory pMem, ZalratoRect rect, int dir, byte upper, byte lower)
		{
			// Each pixel whose brightness lies in the range adds its coordinate times its
			// brightness to one sum and its brightness to another; the ratio of the two sums is
			// the result. Note that upper comes before lower in this parameter list.
			int ret = 0;

			ulong sumPosA = 0; //輝度で重み付けした座標の和
			long sumPosB = 0; //輝度の和
			long pixel = 0; //演算個数

			rect &= pMem.GetRect();

			pMem.LockMemory();

			unsafe
			{
				byte* ptr = null;

				//演算範囲から走査開始
				for (int j = rect.top; j < rect.bottom; j++)
				{
					//左端ポインタ座標を決める
					ptr = pMem.GetMemoryPtr(rect.left, j);
					//各行を走査
					for (int i = rect.left; i < rect.right; i++)
					{
						//データ取得
						byte val = *ptr++;

						// Both limits are inclusive; if lower is greater than upper, no pixel
						// qualifies.
						if (val < lower || val > upper)
						{
							continue;
						}
						if (dir == 0)
						{
							sumPosA += (ulong)(i * val);
						}
						else
						{
							sumPosA += (ulong)(j * val);
						}
						sumPosB += val;
						pixel++;
					}
				}
			}

			pMem.UnlockMemory();

			//全体分を割る
			if (pixel > 0 && sumPosB > 0)
			{
				// Integer division truncates: x=2 at brightness 100 and x=4 at 50 give 400/150 =
				// 2, not 2.67. When no pixel qualifies the result stays 0, and only m_GravityPixel
				// being 0 tells this apart from a centroid at coordinate 0.
				ret = (int)(sumPosA / (ulong)sumPosB);
			}

			//演算個数を保存
			m_GravityPixel = pixel;

			return ret;
		}

		//グレー重心
		public ZalratoPointD SearchGravityGrayXY(ZalratoMemory pMem, ZalratoRect rect, byte upper, byte lower)
		{
			// Applies the same weighting as SearchGravityGray to both axes at once and returns a
			// fractional point without truncation.
			ZalratoPointD ret = new ZalratoPointD();

			ulong sumPosX = 0; //重心Ｘ座標の和
			ulong sumPosY = 0; //重心Ｙ座標の和
			long sumPos = 0; //輝度の和
			long pixel = 0; //演算個数

			rect &= pMem.GetRect();

			pMem.LockMemory();

			unsafe
			{
				byte* ptr = null;

				//演算範囲から走査開始
				for (int j = rect.top; j < rect.bottom; j++)
				{
					//左端ポインタ座標を決める
					ptr = pMem.GetMemoryPtr(rect.left, j);
					//各行を走査
					for (int i = rect.left; i < rect.right; i++)
					{
						//データ取得
						byte val = *ptr++;

						if (val >= lower && val <= upper)
						{
							sumPosX += (ulong)(i * val);
							sumPosY += (ulong)(j * val);
							sumPos += val;
							pixel++;
						}
					}
				}

			}

			pMem.UnlockMemory();

			//全体分を割る
			if (pixel > 0 && sumPos > 0)
			{
				ret.SetPoint((double)sumPosX / (double)sumPos, (double)sumPosY / (double)sumPos);
			}

			//演算個数を保存
			m_GravityPixel = pixel;

			return ret;
		}

		//平均
		public double Average(ZalratoMemory pImgSrc, ZalratoRect rect)
		{
			// The rect is not intersected with the image here, and both its right and bottom edges
			// are included; e.g. left 0 and right 3 cover 4 columns.
			long sum = 0;
			int pitch = 0;
			double ret = 0;

			unsafe
			{
				byte* ptr = null;

				pImgSrc.LockMemory();
				for (int i = rect.top; i <= rect.bottom; i++)
				{
					ptr = pImgSrc.GetMemoryPtr(rect.left, i);
					for (int j = rect.left; j <= rect.right; j++)
					{
						sum += *ptr;
						pitch++;
						ptr++;
					}
				}
				pImgSrc.UnlockMemory();
			}

			if (pitch > 0)
			{
				ret = (double)sum / pitch;
			}

			return ret;
		}

		//平均 RGB
		public double[] Average(ZalratoMemoryColor pImgSrc, ZalratoRect rect)
		{
			// Each pixel occupies three consecutive bytes, and channel k sums byte k of each
			// pixel, so all three counts are the same.
			long[] sum = new long[3];
			int[] pitch = new int[3];
			double[] ret = new double[3];

			unsafe
			{
				byte* ptr = null;

				pImgSrc.LockMemory();
				for (int i = rect.top; i <= rect.bottom; i++)
				{
					ptr = pImgSrc.GetMemoryPtr(rect.left, i);
					for (int j = rect.left; j <= rect.right; j++)
					{
						for (int k = 0; k < 3; k++)
						{
							sum[k] += *ptr;
							pitch[k]++;
							ptr++;
						}
					}
				}
				pImgSrc.UnlockMemory();
			}

			for (int k = 0; k < 3; k++)
			{
				if (pitch[k] > 0)
				{
					ret[k] = (double)sum[k] / pitch[k];
				}
			}

			return ret;
		}

		//最大輝度
		public unsafe byte Max(ZalratoMemory pImgSrc, ZalratoRect rect)
		{
			byte max = 0; //最大輝度
			byte val; //取得データ
			byte* ptr = null;

			pImgSrc.LockMemory();

			// Seeded from the top-left pixel of the rect, so the result is always a value that
			// occurs in the rect.
			max = *pImgSrc.GetMemoryPtr(rect.left, rect.top);

			for (int i = rect.top; i <= rect.bottom; i++)
			{
				ptr = pImgSrc.GetMemoryPtr(rect.left, i);
				for (int j = rect.left; j <= rect.right; j++)
				{
					val = *ptr;
					if (max < val)
					{
						max = val;
					}
					ptr++;
				}
			}
			pImgSrc.UnlockMemory();

			return max;
		}

		//最小輝度
		public unsafe byte Min(ZalratoMemory pImgSrc, ZalratoRect rect)
		{
			byte min = 0; //最小輝度
			byte val; //取得データ
			byte* ptr;

			pImgSrc.LockMemory();

			// Seeding from a real pixel matters here, because a starting value of 0 could never be
			// replaced.
			min = *pImgSrc.GetMemoryPtr(rect.left, rect.top);

			for (int i = rect.top; i <= rect.bottom; i++)
			{
				ptr = pImgSrc.GetMemoryPtr(rect.left, i);
				for (int j = rect.left; j <= rect.right; j++)
				{
					val = *ptr;
					if (min > val)
					{
						min = val;
					}
					ptr++;
				}
			}
			pImgSrc.UnlockMemory();

			return min;
		}

		//最大輝度、最小輝度、平均輝度
		unsafe private void MaxMinAve(ZalratoMemory pImgSrc, ZalratoRect rect, out byte max, out byte min, out double ave)
		{
			min = 0; max = 0;
			ave = 0;
			long sum = 0;
			long num = 0;
			byte* ptr;

			pImgSrc.LockMemory();

			// Produces the results of Max, Min and Average together in a single pass over the same
			// inclusive rect.
			max = min = *pImgSrc.GetMemoryPtr(rect.left, rect.top);
			for (int i = rect.top; i <= rect.bottom; i++)
			{
				ptr = pImgSrc.GetMemoryPtr(rect.left, i);
				for (int j = rect.left; j <= rect.right; j++)
				{
					if (min > *ptr)
					{
						min = *ptr;
					}
					if (max < *ptr)
					{
						max = *ptr;
					}
					sum += *ptr;
					num++;
					ptr++;
				}
			}
			pImgSrc.UnlockMemory();

			if (num > 0)
			{
				ave = (double)sum / num;
			}
		}

		//しきい値条件を満たす個数
		public long Count(ZalratoMemory pMem, ZalratoRect rect)
		{
			// Counts pixels in the inclusive rect that pass CompareThreshold, so a pixel equal to
			// the threshold is never counted.
			long ret = 0;

			pMem.LockMemory();

			unsafe
			{
				byte* ptr = null;

				for (int i = rect.top; i <= rect.bottom; i++)
				{
					ptr = pMem.GetMemoryPtr(rect.left, i);
					for (int j = rect.left; j <= rect.right; j++)
					{
						if (CompareThreshold((byte)(*ptr)))
						{
							ret++;
						}
						ptr++;
					}
				}
			}

			pMem.UnlockMemory();

			return ret;
		}
		//指定した輝度値の範囲内の個数
		public long Count(ZalratoMemory pMem, ZalratoRect rect, byte lower, byte upper)
		{
			// Both limits are inclusive, and here lower comes before upper, the opposite of the
			// gray centroid methods.
			long ret = 0;

			pMem.LockMemory();

			unsafe
			{
				byte* ptr = null;

				for (int i = rect.top; i <= rect.bottom; i++)
				{
					ptr = pMem.GetMemoryPtr(rect.left, i);
					for (int j = rect.left; j <= rect.right; j++)
					{
						if (lower <= *ptr && *ptr <= upper)
						{
							ret++;
						}
						ptr++;
					}
				}
			}

			pMem.UnlockMemory();

			return ret;
		}

		//しきい値と比較
		public bool CompareThreshold(byte val)
		{
			// e.g. with threshold 128, Bright accepts 129 but not 128, and Dark accepts 127 but
			// not 128.
			if (IsSearchTarget_Bright())
			{
				return val > GetThreshold();
			}
			return val < GetThreshold();
		}

		//パターン認識（２値）
		//中心位置を返す
		public Point SearchMatchMono(ZalratoMemory pImgSrc, ZalratoMemory pTemplate, ZalratoRect rect, byte threshold, out int rate, int mabiki)
		{
			// Slides the template's top-left corner over every position where it fits inside rect,
			// stepping mabiki+1 in both directions, and keeps the position with the most binary
			// agreements.
			long match = 0;
			Point center2 = new Point(0, 0);

			//ずらす個数
			int miru = mabiki + 1;
			bool match_top = true;

			rate = 0;

			//移動…一致個数が最も大きい箇所を見つける
			//検索開始y座標
			for (int i = rect.top; i <= rect.bottom - pTemplate.GetSizeY(); i += miru)
			{
				//検索開始ｘ座標
				for (int j = rect.left; j <= rect.right - pTemplate.GetSizeX(); j += miru)
				{
					int rate_sub = 0;

					// The literal 2 makes SearchMatchMonoSub read every third template row,
					// whatever mabiki is.
					long tmp = SearchMatchMonoSub(pImgSrc, pTemplate, new Point(j, i), threshold, out rate_sub, 2);

					if (match_top)
					{
						match = tmp;
						match_top = false;
						center2.X = j;
						center2.Y = i;
						rate = rate_sub;
					}
					else if (tmp > match)
					{
						// Only a strictly larger count replaces the best match, so on a tie the
						// first position in row-by-row order is kept.
						match = tmp;
						center2.X = j;
						center2.Y = i;
						rate = rate_sub;
					}
				}
			}

			// Converts the top-left corner into the template's center; e.g. a 20x10 template at
			// (5,7) returns (15,12). If no position fits, the result is half the template size and
			// rate stays 0.
			center2.X += pTemplate.GetSizeX() / 2;
			center2.Y += pTemplate.GetSizeY() / 2;

			return center2;
		}

		//パターン認識（２値）
		//一致個数を返す
		unsafe private long SearchMatchMonoSub(ZalratoMemory pImgSrc, ZalratoMemory pTemplate, Point pos, byte threshold, out int rate, int mabiki)
		{
			unsafe
			{
				// Binarizes the image and the template with the same threshold and counts the
				// positions where both are bright or both are dark.
				long count = 0;			//演算回数
				long match = 0;			//一致個数
				int miru = mabiki + 1;	//演算範囲
				int iSize = pTemplate.GetSizeX();
				int jSize = pTemplate.GetSizeY();

				pImgSrc.LockMemory();
				pTemplate.LockMemory();

				{
					int pos1 = pos.Y;
					int imax1 = pos.Y + jSize;
					byte* img1;
					byte* template1;
					int miru1 = miru;

					while (pos1 < imax1)
					{
						int spos = pos1 - pos.Y;

						img1 = pImgSrc.GetMemoryPtr(pos.X, pos1);
						template1 = pTemplate.GetMemoryPtr(0, spos);

						int pos2 = pos.X;
						int imax2 = pos.X + iSize;

						while (pos2 < imax2)
						{
							bool img2 = (*img1 > threshold);
							bool tmp2 = (*template1 > threshold);

							img1++;
							template1++;
							count++;
							if (img2 == tmp2)
							{
								match++;
							}
							pos2++;
						}

						// Only rows are stepped by miru; every column of a sampled row is
						// compared.
						pos1 += miru1;
					}

				}
				if (count > 0)
				{
					// The rate is an integer percentage; e.g. 45 agreements out of 60 compared
					// pixels give 75.
					rate = (int)(match * 100 / count);
				}
				else
				{
					rate = 0;
				}

				pImgSrc.UnlockMemory();
				pTemplate.UnlockMemory();

				return match;

			}
		}

		//パターン認識(輝度値画像)
		//中心位置を返す
		public Point SearchMatchMono2(ZalratoMemory pImgSrc, ZalratoMemory pTemplate, ZalratoRect rect, out int rate, int mabiki)
		{
			// Searches the same way as SearchMatchMono, but scores each position by exact
			// brightness equality instead of binarized agreement.
			rate = 0;
			long match = 0;
			Point center2 = new Point();

			//ずらす個数
			int miru = mabiki + 1;
			bool match_top = true;

			//移動…一致個数が最も大きい個所を見つける
			for (int i = rect.top; i <= rect.bottom - pTemplate.GetSizeY(); i += miru)
			{
				for (int j = rect.left; j <= rect.right - pTemplate.GetSizeX(); j += miru)
				{
					// This test compares only the image rect with the template rect, not the
					// current position, so it gives the same outcome at every position; when it
					// fails nothing is scored and the method returns half the template size with
					// rate 0.
					if ((pImgSrc.GetRect() & pTemplate.GetRect()) == pTemplate.GetRect())
					{
						int rate_sub = 0;
						long tmp = SearchMatchMono2Sub(pImgSrc, pTemplate, new Point(j, i), out rate_sub, 2);

						if (match_top)
						{
							match = tmp;
							match_top = false;
							center2.X = j;
							center2.Y = i;
							rate = rate_sub;
						}
						else if (tmp > match)
						{
							match = tmp;
							center2.X = j;
							center2.Y = i;
							rate = rate_sub;
						}
					}
				}
			}

			center2.X += pTemplate.GetSizeX() / 2;
			center2.Y += pTemplate.GetSizeY() / 2;

			return center2;
		}
		//パターン認識（輝度）
		//一致個数を返す
		unsafe private long SearchMatchMono2Sub(ZalratoMemory pImgSrc, ZalratoMemory pTemplate, Point pos, out int rate, int mabiki)
		{
			long count = 0;			//演算回数
			long match = 0;			//一致個数
			int miru = mabiki + 1;	//演算範囲
			int iSize = pTemplate.GetSizeX();
			int jSize = pTemplate.GetSizeY();

			pImgSrc.LockMemory();
			pTemplate.LockMemory();

			unsafe
			{
				//y方向
				int pos1 = pos.Y;
				int imax1 = pos.Y + jSize;
				byte* img1;
				byte* template1;
				int miru1 = miru;
				while (pos1 < imax1)
				{
					int spos = pos1 - pos.Y;
					img1 = pImgSrc.GetMemoryPtr(pos.X, pos1);
					template1 = pTemplate.GetMemoryPtr(0, spos);
					int pos2 = pos.X;
					int imax2 = pos.X + iSize;
					int miru2 = miru;
					//x方向
					while (pos2 < imax2)
					{
						// Both rows and columns are sampled every miru pixels, so a 9x9 template
						// with miru 3 compares 9 pixels, and count reflects only those samples.
						if (*img1 == *template1)
						{
							match++;
						}
						img1 += miru2;
						template1 += miru2;
						count++;
						pos2 += miru2;
					}

					pos1 += miru1;
				}
			}

			pImgSrc.UnlockMemory();
			pTemplate.UnlockMemory();

			if (count > 0)
			{
				rate = (int)(match * 100 / count);
			}
			else
			{
				rate = 0;
			}

			return match;
		}
	}
}
