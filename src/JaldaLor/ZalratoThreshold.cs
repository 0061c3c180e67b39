/*
 * Computes a binarization threshold in 0..255 for a rectangle of a gray image. The method is
 * chosen by m_Method. Hold returns m_Param as it is. Analyze, Peak and Average derive a level from
 * the pixel values within the upper and lower bounds, and OffsetThresh then scales or shifts that
 * level by m_Param and clamps it. The constructor calls Init, so its defaults replace the field
 * initializers. These defaults are a Percent offset with param 100, which leaves a derived value
 * unchanged.
 */
namespace JaldaLor
{
	public class ZalratoThreshold
	{
		private OffsetType m_OffsetType = OffsetType.OffsetType_Plus;
		private Method m_Method = Method.Method_Analyze;
		private byte m_Upper = 255;
		private byte m_Lower;
		/// <summary>
		/// Holds the fixed threshold under Hold and the offset amount under every other method.
		/// </summary>
		private int m_Param;
		/// <summary>
		/// Only Analyze passes this to MakeHistGram. Peak passes 0, and Average reads every pixel.
		/// </summary>
		private int m_Mabiki;

		public ZalratoThreshold()
		{
			Init();
		}

		//! オフセットタイプ取得
		public OffsetType GetOffsetType()
		{
			return m_OffsetType;
		}

		//! オフセットタイプを設定
		public void SetOffsetType(OffsetType val)
		{
			m_OffsetType = val;
		}

		//! オフセットタイプを％に設定
		public void SetOffsetType_Percent()
		{
			m_OffsetType = OffsetType.OffsetType_Percent;
		}

		//! オフセットタイプを+に設定
		public void SetOffsetType_Plus()
		{
			m_OffsetType = OffsetType.OffsetType_Plus;
		}

		//! オフセットタイプを-に設定
		public void SetOffsetType_Minus()
		{
			m_OffsetType = OffsetType.OffsetType_Minus;
		}

		//! メソッド種別取得
		public Method GetMethod()
		{
			return m_Method;
		}

		//! メソッド種別を設定
		public void SetMethod(Method val)
		{
			m_Method = val;
		}

		//! メソッド種別＝ホールドに設定
		public void SetMethod_Hold()
		{
			m_Method = Method.Method_Hold;
		}

		//! メソッド種別＝自動判別に設定
		public void SetMethod_Analyze()
		{
			m_Method = Method.Method_Analyze;
		}

		//! メソッド種別＝山の谷に設定
		public void SetMethod_Peak()
		{
			m_Method = Method.Method_Peak;
		}

		//! メソッド種別＝平均値に設定
		public void SetMethod_Average()
		{
			m_Method = Method.Method_Average;
		}

		//! 固定閾値・オフセット値取得
		public int GetParam()
		{
			return m_Param;
		}

		//! 固定閾値・オフセット値設定
		public void SetParam(int val)
		{
			m_Param = val;
		}

		//! 上限閾値取得
		public byte GetUpper()
		{
			return m_Upper;
		}

		//! 上限閾値設定
		public void SetUpper(byte val)
		{
			m_Upper = val;
		}

		//! 下限閾値取得
		public byte GetLower()
		{
			return m_Lower;
		}

		//! 下限閾値設定
		public void SetLower(byte val)
		{
			m_Lower = val;
		}

		public void SetMabiki(int val)
		{
			m_Mabiki = val;
		}

		//! 間引き数取得
		public int GetMabiki()
		{
			return m_Mabiki;
		}

		//! メソッド種別
		public enum Method
		{
			Method_Hold = 0,		//!固定
			Method_Analyze = 1,		//!自動判別
			Method_Peak = 2,		//!山の谷
			Method_Average = 3,		//!平均値
			Method_Max = 4,			//!最大値
		};

		//! オフセットタイプ
		public enum OffsetType
		{
			OffsetType_Percent = 0,		//!%
			OffsetType_Plus = 1,		//!+
			OffsetType_Minus = 2,		//!-
			OffsetType_Max = 3,			//!
		};

		//! 2値化閾値取得処理
		/*! \param pImgSrc :入力画像データ
			\param rect : 2値化処理対象区間
			\return 閾値（0～255）
			\remarks 
			パラメータに従って2値化閾値取得処理を実行し、結果を返す
		*/
		public int GetThreshold(ref ZalratoMemoryGray pImgSrc, ZalratoRect rect)
		{
			// Method_Max and other unlisted values give 0, which still goes through the offset.
			// For example, a Plus offset with param 10 gives 10.
			int ret = 0;
			switch(m_Method)
			{
			case Method.Method_Hold:          //!<固定
				ret = GetParam();
                break;
			case Method.Method_Analyze:       //!<自動判別
				ret = GetThreshAnalyze(ref pImgSrc, rect, GetUpper(), GetLower());
                break;
			case Method.Method_Peak:          //!<山の谷
				ret = GetThreshPeak(ref pImgSrc, rect, GetUpper(), GetLower());
                break;
			case Method.Method_Average:       //!<平均値
				ret = GetThreshAverage(ref pImgSrc, rect, GetUpper(), GetLower());
                break;
			default:                            //<登録無し
				ret = 0;
				break;
            }
			//固定の場合はオフセットを使用しない
			if(m_Method != Method.Method_Hold)
				ret = OffsetThresh(ret);

			return ret;
		}

		//! 判別分析法による閾値取得
		/*! \param pImgSrc :入力画像データ
			\param rect : 対象区間
			\return 閾値（0～255）
			\remarks 
		*/
		private int GetThreshAnalyze(ref ZalratoMemoryGray pImgSrc, ZalratoRect rect, byte upper, byte lower)
		{
			double max = 0;
			long num0 = 0, num1 = 0;				//人数
			long val0 = 0, val1 = 0;				//重心（階調×人数）

			double weight_ave0 , weight_ave1, max_tmp;		//重心値
			int thresh = 0;

			ZalratoHistgram pBuff = new ZalratoHistgram();

			int thresh_h, move_thresh;

			// Bounds that are both zero or inverted become 2..253. Other bounds are clamped into
			// that range, so the defaults 0..255 also end up as 2..253.
			if (upper == 0 && lower == 0 || lower > upper)
			{
				lower = 2;
				upper = 253;
			}
			if (lower < 2)
			{
				lower = 2;
			}
			if (upper > 253)
			{
				upper = 253;
			}
			//ヒストグラム取得
			pBuff.MakeHistGram(pImgSrc, rect, m_Mabiki, 255, 0);

			//順方向サーチ・最大値取得
			byte min1 = lower;
			thresh = (int)min1;
			// Tries each candidate t from lower up to upper-1. Bins below t form one class and
			// bins from t upward form the other. The first t with the largest
			// num0*num1*(mean0-mean1)^2 wins. If no t scores above zero, for example when every
			// pixel has one level, the result stays at lower.
			for (thresh_h = min1; thresh_h < upper; thresh_h++)
			{
				//前半部分の計算
				num0 = num1 = 0;
				val0 = val1 = 0;
				for (move_thresh = 0; move_thresh < thresh_h; move_thresh++)
				{
					num0 += pBuff.GetData(move_thresh);
					val0 += move_thresh * pBuff.GetData(move_thresh);
				}
				//後半部分の計算
				for (move_thresh = thresh_h; move_thresh < 256; move_thresh++)
				{
					num1 += pBuff.GetData(move_thresh);
					val1 += move_thresh * pBuff.GetData(move_thresh);
				}
				//重心計算
				//値チェック
				if (num0 != 0)
				{
					weight_ave0 = (double)val0 / (double)num0;
				}
				else
				{
					weight_ave0 = 0;
				}
				if (num1 != 0)
				{
					weight_ave1 = (double)val1 / (double)num1;
				}
				else
				{
					weight_ave1 = 0;
				}
				// Example: 10 pixels at level 50 and 10 at level 200. Every t from 51 to 200
				// scores 10*10*150^2 = 2,250,000. At t = 50 num0 is 0, so it scores 0. The strict
				// comparison keeps 51.
				max_tmp = (double)num0 * (double)num1 * ((weight_ave0 - weight_ave1) * (weight_ave0 - weight_ave1));
				if (max_tmp > max)
				{
					max = max_tmp;
					thresh = thresh_h;
				}
			}
			return thresh;
		}

		//! 山の谷による閾値取得
		/*! \param pImgSrc   : 入力画像データ
			\param rect      : 対象区間
			\return 閾値（0～255）
			\remarks 
		*/
		private int GetThreshPeak(ref ZalratoMemoryGray pImgSrc, ZalratoRect rect, byte upper, byte lower)
		{
			int i, max;
			short thresh = 0, sample_x1, sample_y1;

			ZalratoHistgram pBuff = new ZalratoHistgram();

			//ヒストグラム取得
			pBuff.MakeHistGram(pImgSrc, rect, 0, 255, 0);
			
			sample_x1 = 1;
			sample_y1 = 1;
			
			if (sample_x1 == 0)
			{
				sample_x1 = 1;
			}
			if (sample_y1 == 0)
			{
				sample_y1 = 1;
			}

			//輝度値取得
			upper--;
			if(lower > 254) lower = 254;
			if (upper <= lower) upper = (byte)(lower + 1);
            max = 0;
			thresh = 0;
			// Returns the lower index of the adjacent bin pair with the largest combined count.
			// For example, bins 100=30 and 101=40 give 100 if no other pair exceeds 70. Ties keep
			// the lowest i, and an empty histogram returns 0.
			for (i = lower; i <= upper; i++)
			{
				int sum = pBuff.GetData(i) + pBuff.GetData(i + 1);
				if (sum > max)
				{
					max = sum;
					thresh = (short)i;
                }
			}
			return thresh;
		}

		//! 平均値による閾値取得
		/*! \param pImgSrc   : 入力画像データ
			\param rect      : 対象区間
			\return 閾値（0～255）
			\remarks 上限・下限の範囲内の輝度値のみ平均する
		*/
		private unsafe int GetThreshAverage(ref ZalratoMemoryGray pImgSrc, ZalratoRect rect, byte upper, byte lower)
		{
			int x, y, sizex, sizey;
			int sum_x = 0, sum_y = 0;
			int sum = 0, count = 0, average = 0;
			int val;
			short sample_x, sample_y;

			byte* pIn;

			//輝度値サンプリング間隔設定
			sample_x = 1;
			sample_y = 1;

			//関心領域の設定
			sizex = rect.right - rect.left;
			sizey = rect.bottom - rect.top;
			sum_x = rect.left;
			sum_y = rect.top;

			if (sample_x == 0)
			{
				sample_x = 1;
			}
			if (sample_y == 0)
			{
                sample_y = 1;
            }

			//加算
			sum = 0;
			count = 0;
			for (y = sum_y; y < sum_y + sizey; y += sample_y)
			{
				// Each row starts at the rectangle's left edge, and the pointer moves sample_x
				// bytes per pixel, which treats each pixel as one byte.
				pIn = pImgSrc.GetMemoryPtr(sum_x, y);
				for (x = sum_x; x < sum_x + sizex; x += sample_x)
				{
					val = *pIn;
					pIn += sample_x;
					// Unlike Analyze, the bounds here are used as given and are inclusive. Integer
					// division truncates, so pixels 10 and 11 average to 10. With no pixel in
					// range the result is 0.
					if (val >= lower && val <= upper)
					{
						sum += val;
						count++;
					}
				}
			}
			if (count != 0)
			{
				average = sum / count;
			}
			else
			{
				average = 0;
			}
			return average;
		}

		//! オフセット処理
		/*! \param thresh : 入力閾値
			\return オフセット処理後の閾値
			\remarks オフセット種別 0:% 1:プラス 2:マイナス
		*/
		private int OffsetThresh(int thresh)
		{
			switch(m_OffsetType)
			{
			// Multiplies before dividing so truncation happens once, e.g. 120 with param 90 gives
			// 10800/100 = 108. The clamp below turns 120 plus 200 into 255.
			case OffsetType.OffsetType_Percent:	//種別 0:%
				thresh *= GetParam();
				thresh /= 100;
                break;
			case OffsetType.OffsetType_Plus:		//種別 1:+
				thresh += GetParam();
                break;
			case OffsetType.OffsetType_Minus:	//種別 2:-
				thresh -= GetParam();
                break;
            }

			//丸め込み
			if (thresh > 255)
			{
				thresh = 255;
			}
			if (thresh < 0)
			{
				thresh = 0;
			}
			return thresh;
		}

		//! 初期化
		/*! 
			\param なし
			\return なし
			\remarks 
		*/
		private void Init()
		{
			m_OffsetType = ZalratoThreshold.OffsetType.OffsetType_Percent;	//オフセットタイプ
			m_Method = ZalratoThreshold.Method.Method_Analyze;				//メソッド種別
			m_Upper = 255;													//上限閾値
			m_Lower = 0;													//下限閾値
			m_Param = 100;													//固定閾値・オフセット値
			m_Mabiki = 0;													//サンプリング間引き数
		}
	}
}
