using System;
using System.Drawing;
using System.Threading.Tasks;

namespace JaldaLor
{
	//! 画像の歪み変換クラス
	/*! 画像を歪み変換します
	*/
	public class ZalratoTransformMemory
	{
		//! 回転方向
		/*! 回転方向指定 */
		public enum enumRotateMode { en90deg = 0, en180deg, en270deg };

		//! コンストラクタ
		/*! なし */
		public ZalratoTransformMemory() { }

		//! 水平方向に正弦波で歪ませます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param Rectangle rect: 入力画像区間
			@param double rate: 
			 \return なし
			 \remarks
		*/
		public static void DistortionX(ZalratoMemory pImgSrc, Rectangle rect, double rate)
		{
			// An empty rectangle returns before any buffer is allocated or any memory is locked.
			if ((rect.Width == 0) || (rect.Height == 0))
			{
				return;
			}
			// 歪みテーブル作成
			var offset_table = new int[rect.Width];

			// One full sine period across the width; the shift is sin * rate / 10 truncated toward
			// zero, e.g. width 100 and rate 50 give at most 5 pixels.
			for (int i = 0; i < offset_table.Length; i++)
			{
				double rad = 2 * Math.PI * i / offset_table.Length;
				offset_table[i] = (int)(Math.Sin(rad) * rate / 10);
			}

			// 出力用テンポラリ画像作成（単純に別メモリを確保しているだけ）
			var pBuff = pImgSrc.CreateCompatibleMemory(rect.Width, rect.Height);

			// Both images stay locked across the two parallel passes and are unlocked only at the
			// end.
			pBuff.LockMemory();
			pImgSrc.LockMemory();

			// 歪ませて描画
			int ys = rect.Top;

			// Output goes to a separate buffer first because the source row is still being read
			// with shifted offsets; writing in place would read pixels already moved.
			Parallel.For(rect.Top, rect.Bottom, y =>
			{
				unsafe
				{
					byte* p_buff = pBuff.GetMemoryPtr(0, y - ys);
					byte* p_val = pImgSrc.GetMemoryPtr(rect.Left, y);

					for (int x = rect.Left; x < rect.Right; x++)
					{
						int xx = x - rect.Left;
						for (int b = 0; b < pImgSrc.ByteSize; b++)
						{
							*p_buff = p_val[b + (xx + offset_table[xx]) * pImgSrc.ByteSize];
							p_buff++;
						}
					}
				}
			});
			//書き戻し
			Parallel.For(rect.Top, rect.Bottom, y => 
			{
				unsafe
				{
					byte* p_buff = pBuff.GetMemoryPtr(0, y - ys);
					byte* p_val = pImgSrc.GetMemoryPtr(rect.Left, y);

					for (int x = rect.Left; x < rect.Right; x++)
					{
						for (int b = 0; b < pImgSrc.ByteSize; b++)
						{
							*p_val = *p_buff;
							p_val++;
							p_buff++;
						}
					}
				}
			});

			pBuff.UnlockMemory();
			pImgSrc.UnlockMemory();
		}

		//! 垂直方向に正弦波で歪ませます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			\return なし
			\remarks
		*/
		public static unsafe void DistortionY(ZalratoMemory pImgSrc, Rectangle rect, double rate)
		{
			if ((rect.Width == 0) || (rect.Height == 0))
			{
				return;
			}
			// 歪みテーブル作成
			var offset_table = new int[rect.Height];

			for (int i = 0; i < offset_table.Length; i++)
			{
				double rad = 2 * Math.PI * i / offset_table.Length;
				offset_table[i] = (int)(Math.Sin(rad) * rate / 10);
			}

			// 出力用テンポラリ画像作成（単純に別メモリを確保しているだけ）
			var pBuff = pImgSrc.CreateCompatibleMemory(rect.Width, rect.Height);

			pBuff.LockMemory();
			pImgSrc.LockMemory();

			// 歪ませて描画
			int ys = rect.Top;

			Parallel.For(rect.Top, rect.Bottom, y =>
			{
				int yy = y - ys;
				byte* p_buff = pBuff.GetMemoryPtr(0, yy);
				// Each row reads a source row shifted by the table; the shift is not clamped, so
				// the image must have rows beyond the rectangle for any nonzero rate.
				byte* p_val = pImgSrc.GetMemoryPtr(rect.Left, y + offset_table[yy]);

				for (int x = rect.Left; x < rect.Right; x++)
				{
					for (int b = 0; b < pImgSrc.ByteSize; b++)
					{
						*p_buff = *p_val;
						p_buff++;
						p_val++;
					}
				}
			});
			//書き戻し
			Parallel.For(rect.Top, rect.Bottom, y =>
			{
				byte* p_buff = pBuff.GetMemoryPtr(0, y - ys);
				byte* p_val = pImgSrc.GetMemoryPtr(rect.Left, y);

				for (int x = rect.Left; x < rect.Right; x++)
				{
					for (int b = 0; b < pImgSrc.ByteSize; b++)
					{
						*p_val = *p_buff;
						p_val++;
						p_buff++;
					}
				}
			});

			pBuff.UnlockMemory();
			pImgSrc.UnlockMemory();
		}

		//! 画像を拡縮させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			\return なし
			\remarks
		*/
		public static unsafe void MagImage(ZalratoMemory pImgSrc, ZalratoMemory pImgDst, int sizex, int sizey)
		{
			// Nearest sample position by plain ratio; the result replaces pImgDst, which may be
			// the same memory as the source because the buffer is finished before the copy.
			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(sizex, sizey);
			pBuff.Clear();
			int x, y;
			double src_x, src_y;
			ZalratoColor pixel;

			for (y = 0; y < sizey; y++)
			{
				byte* pixel_ptr = pBuff.GetMemoryPtr(0, y);
				for (x = 0; x < sizex; x++)
				{
					src_x = (x * (double)pImgSrc.GetSizeX()) / sizex;
					src_y = (y * (double)pImgSrc.GetSizeY()) / sizey;
					if (pImgSrc.IsColorMemory())
					{
						pixel = pImgSrc.GetSubPixel(src_x, src_y);
						// B
						*pixel_ptr++ = pixel.GetBlueValue();
						// G
						*pixel_ptr++ = pixel.GetGreenValue();
						// R
						*pixel_ptr++ = pixel.GetRedValue();
						if (pImgSrc.ByteSize == 4)
						{
							*pixel_ptr++ = pixel.GetAlphaValue();
						}
					}
					else
					{
						pixel = pImgSrc.GetSubPixel(src_x, src_y);
						*pixel_ptr++ = (byte)pixel.GetBrightness();
					}
				}
			}
			pImgDst.Resize(sizex, sizey);
			pImgDst.CopyAll(pBuff);
		}

		//! 画像を拡縮させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			\return なし
			\remarks
		*/
		public static void MagImage(ZalratoMemory pImgSrc, int sizex, int sizey)
		{
			MagImage(pImgSrc, pImgSrc, sizex, sizey);
		}

		//! 画像を拡縮させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			@param double percent: 拡縮率(%)
			\return なし
			\remarks
		*/
		public static unsafe void Mag(ZalratoMemory pImgSrc, ZalratoMemory pImgDst, double percent)
		{
			if (percent == 0)
			{
				return;
			}
			int dst_sizex = (int)((pImgSrc.GetSizeX() * percent) / 100);
			int dst_sizey = (int)((pImgSrc.GetSizeY() * percent) / 100);
			// The output size is rounded down to a multiple of 8, e.g. 50% of 1000 gives 500, then
			// 496.
			dst_sizex = dst_sizex / 8 * 8;
			dst_sizey = dst_sizey / 8 * 8;
			int src_sizex = pImgSrc.GetSizeX();
			int src_sizey = pImgSrc.GetSizeY();

			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(dst_sizex, dst_sizey);

			pBuff.LockMemory();
			pImgSrc.LockMemory();
	
			Parallel.For(0, pBuff.GetSizeY(), y =>
			{
				int x, src_x, src_y;
				byte* p_out = pBuff.GetMemoryPtr(0, y);
				byte* p_in1, p_in2, p_in3;
				byte def;
				for (x = 0; x < pBuff.GetSizeX(); x++)
				{
					src_x = (int)((x * src_sizex) / (double)dst_sizex);
					src_y = (int)((y * src_sizey) / (double)dst_sizey);
					if (pImgSrc.IsColorMemory())
					{
						// Edge pixels copy one source pixel; the others average three pixels along
						// the diagonal, byte by byte.
						if(x == 0 || x == pBuff.GetSizeX() - 1 || y == 0 || y == pBuff.GetSizeY() - 1)
						{ 
							//端は補間しない
							p_in1 =p_in2 =p_in3 = pImgSrc.GetMemoryPtr(src_x, src_y);
						}
						else
						{ 
							p_in1 = pImgSrc.GetMemoryPtr(src_x - 1, src_y - 1);
							p_in2 = pImgSrc.GetMemoryPtr(src_x, src_y);
							p_in3 = pImgSrc.GetMemoryPtr(src_x + 1, src_y + 1);
						}
						for (int i = 0; i < pImgSrc.ByteSize; i++)
						{
							// Every byte of a pixel goes to the buffer, which has the source's format.
							if (i == (pBuff.ByteSize))
							{
								break;
							}
							def = (byte)((*p_in1 + *p_in2 + *p_in3) / 3);
							*p_out++ = def;
							p_in1++;
							p_in2++;
							p_in3++;
						}
					}
					else
					{
						ZalratoColor pixel = pImgSrc.GetSubPixel(src_x, src_y);
						*p_out++ = (byte)pixel.GetBrightness();
					}
				}
			});
			pImgDst.CopyAll(pBuff);

			pBuff.UnlockMemory();
			pImgSrc.UnlockMemory();
		}

		//! 画像をミラー反転させます（上下）。
		/*! @param ZalratoMemory pImgSrc: 入力／出力画像メモリ
			\return なし
			\remarks
		*/
		public static void MirrorVer(ZalratoMemory pImgSrc)
		{
			MirrorVer(pImgSrc, pImgSrc);
		}

		//! 画像を拡縮させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			@param double rateX: X方向拡大率
			@param double rateY: Y方向拡大率
			\return なし
			\remarks
		*/
		public static unsafe void Mag(ZalratoMemory pImgSrc, ZalratoMemory pImgDst, double rateX, double rateY)
		{
			// A zero rate returns with no change; other rates multiply the source size directly,
			// so 0.5 halves it.
			if ((rateX == 0) || (rateY == 0))
			{
				return;
			}

			int dst_sizex = (int)(pImgSrc.GetSizeX() * rateX);
			int dst_sizey = (int)(pImgSrc.GetSizeY() * rateY);
			int src_sizex = pImgSrc.GetSizeX();
			int src_sizey = pImgSrc.GetSizeY();

			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(dst_sizex, dst_sizey);

			pBuff.LockMemory();

			int x, y;
			double src_x, src_y;

			for (y = 0; y < pBuff.GetSizeY(); y++)
			{
				byte* p_out = pBuff.GetMemoryPtr(0, y);
				for (x = 0; x < pBuff.GetSizeX(); x++)
				{
					src_x = (x * (double)src_sizex) / dst_sizex;
					src_y = (y * (double)src_sizey) / dst_sizey;
					if (pImgSrc.IsColorMemory())
					{
						// The buffer has the source's format.
						if (pBuff.ByteSize == 4)
						{
							ZalratoColor pixel = pImgSrc.GetSubPixel(src_x, src_y);
							*p_out++ = pixel.GetBlueValue();
							*p_out++ = pixel.GetGreenValue();
							*p_out++ = pixel.GetRedValue();
							*p_out++ = pixel.GetAlphaValue();
						}
						else
						{
							ZalratoColor pixel = pImgSrc.GetSubPixel(src_x, src_y);
							*p_out++ = pixel.GetBlueValue();
							*p_out++ = pixel.GetGreenValue();
							*p_out++ = pixel.GetRedValue();
						}
					}
					else
					{
						ZalratoColor pixel = pImgSrc.GetSubPixel(src_x, src_y);
						*p_out++ = (byte)pixel.GetBrightness();
					}
				}
			}
			pBuff.UnlockMemory();
			pImgDst.CopyAll(pBuff);
		}

		//! 画像をミラー反転させます（上下）。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			\return なし
			\remarks
		*/
		public static unsafe void MirrorVer(ZalratoMemory pImgSrc, ZalratoMemory pImgDst)
		{
			// Rows go to a buffer of the same size, then the whole buffer is copied to the
			// destination, so passing the same image for both works.
			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory();

			pBuff.LockMemory();
			pImgSrc.LockMemory();

			for (int y = 0; y < pBuff.Height; y++)
			{
				byte* p_in = pImgSrc.GetMemoryPtr(0, y);
				byte* p_out = pBuff.GetMemoryPtr(0, pBuff.Height - y - 1);

				for (int x = 0; x < pBuff.Width; x++)
				{
					if (pImgSrc.IsColorMemory())
					{
						for (int i = 0; i < pImgSrc.ByteSize; i++)
						{
							// The buffer has the source's format, so every channel is copied.
							if(i < (pBuff.ByteSize))
							{
								*p_out++ =*p_in;
							}
							p_in++;
						}
					}
					else
					{
						*p_out++ = *p_in++;
					}
				}
			}
			pBuff.UnlockMemory();
			pImgSrc.UnlockMemory();

			pImgDst.CopyAll(pBuff);
		}

		//! 画像を180度回転させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoRect rect: 回転対象区間
			@param ZalratoMemory pImgDst: 出力画像メモリ
			\return なし
			\remarks 元画像のリサイズは行わない
		*/
		public static unsafe void Rotate180(ref ZalratoMemory pImgSrc, ref ZalratoMemory pImgDst, ZalratoRect rect)
		{
			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory();

			pImgSrc.LockMemory();
			pBuff.LockMemory();

			for (int y = rect.top; y < rect.bottom; y++)
			{
				byte* p_in = pImgSrc.GetMemoryPtr(rect.left, y);
				// Each source row is written right to left into the mirrored row of the rectangle,
				// then copied to the same place in pImgDst, so pixels outside the rectangle stay as
				// they are. Each pixel moves all its bytes.
				for (int x = rect.left; x < rect.right; x++)
				{
					byte* p_out = pBuff.GetMemoryPtr(rect.right - 1 - (x - rect.left), rect.bottom - 1 - (y - rect.top));
					for (int i = 0; i < pImgSrc.ByteSize; i++)
					{
						*p_out++ = *p_in++;
					}
				}
			}
			pImgSrc.UnlockMemory();
			pBuff.UnlockMemory();

			// A separate pImgDst first takes the whole source, then the rotated rectangle.
			if (pImgDst != pImgSrc)
			{
				pImgDst.CopyAll(pImgSrc);
			}
			pImgDst.CopyFrom(pBuff, rect, rect.TopLeft);
		}

		//! 画像を180度回転させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoRect rect: 回転対象区間
			\return なし
			\remarks 元画像のリサイズは行わない
		*/
		public static void Rotate180(ref ZalratoMemory pImgSrc, ref ZalratoRect rect)
		{
			Rotate180(ref pImgSrc, ref pImgSrc, rect);
		}

		//! 画像を回転させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			@param ZalratoTransformMemory.enumRotateMode mode: 回転角度（90/180/270[CW]）
			\return なし
			\remarks
		*/
		public static unsafe void Rotate(ref ZalratoMemory pImgSrc, ref ZalratoMemory pImgDst, enumRotateMode mode)
		{
			ZalratoRect rect = pImgSrc.GetRect();
			int width = rect.Width();
			int height = rect.Height();
			switch (mode)
			{
				case enumRotateMode.en90deg:
					{
						// 90 and 270 use a buffer with width and height swapped, and the output is
						// resized to match before the copy. Color paths move every byte of a
						// pixel.
						ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(rect.Height(), rect.Width());
						pImgSrc.LockMemory();
						pBuff.LockMemory();

						for (int y = rect.top; y < rect.bottom; y++)
						{
							byte* p_in = pImgSrc.GetMemoryPtr(rect.left, y);
							for (int x = rect.left; x < rect.right; x++)
							{
								// Output column height-y-1 assumes the rectangle starts at 0,
								// which holds because it comes from GetRect.
								byte* p_out = pBuff.GetMemoryPtr(height - y - 1, x);
								if (pImgSrc.IsColorMemory())
								{
									for (int i = 0; i < pImgSrc.ByteSize; i++)
									{
										*p_out = *p_in++;
										p_out++;
									}
								}
								else
								{
									*p_out = *p_in++;
								}
							}
						}
						pImgSrc.UnlockMemory();
						pBuff.UnlockMemory();

						pImgDst.Resize(height, width);
						pImgDst.CopyAll(pBuff);
					} break;
				case enumRotateMode.en180deg:
					{
						ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory();
						pImgSrc.LockMemory();
						pBuff.LockMemory();

						for (int y = rect.top; y < rect.bottom; y++)
						{
							byte* p_in = pImgSrc.GetMemoryPtr(rect.left, y);
							for (int x = rect.left; x < rect.right; x++)
							{
								byte* p_out = pBuff.GetMemoryPtr(width - x - 1, height - y - 1);
								if (pImgSrc.IsColorMemory())
								{
									for (int i = 0; i < pImgSrc.ByteSize; i++)
									{
										*p_out = *p_in++;
										p_out++;
									}
								}
								else
								{
									*p_out = *p_in++;
								}
							}
						}
						pImgSrc.UnlockMemory();
						pBuff.UnlockMemory();

						// The 180-degree case keeps the size.
						pImgDst.CopyAll(pBuff);
					} break;
				default:
					{
						ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(rect.Height(), rect.Width());
						pImgSrc.LockMemory();
						pBuff.LockMemory();

						for (int y = rect.top; y < rect.bottom; y++)
						{
							byte* p_in = pImgSrc.GetMemoryPtr(rect.left, y);
							for (int x = rect.left; x < rect.right; x++)
							{
								byte* p_out = pBuff.GetMemoryPtr(y, width - x - 1);
								if (pImgSrc.IsColorMemory())
								{
									for (int i = 0; i < pImgSrc.ByteSize; i++)
									{
										*p_out = *p_in++;
										p_out++;
									}
								}
								else
								{
									*p_out = *p_in++;
								}
							}
						}
						pImgSrc.UnlockMemory();
						pBuff.UnlockMemory();

						pImgDst.Resize(height, width);
						pImgDst.CopyAll(pBuff);
					} break;
			}
		}

		//! 画像を回転させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoTransformMemory.enumRotateMode mode: 回転角度（90/180/270[CW]）
			\return なし
			\remarks
		*/
		public static void Rotate(ref ZalratoMemory pImgSrc, enumRotateMode mode)
		{
			Rotate(ref pImgSrc, ref pImgSrc, mode);
		}

		//! 画像を回転させます。
		/*! @param ZalratoMemory pImgSrc: 入力画像メモリ
			@param ZalratoMemory pImgDst: 出力画像メモリ
			@param double degree: 回転角度（degree）
			@param byte fill: 回転領域画像以外の塗りつぶし値
			\return なし
			\remarks
		*/
		public static unsafe void RotateAngle(ZalratoMemory pImgSrc, ZalratoMemory pImgDst, double degree, byte fill)
		{
			ZalratoRect rect = pImgSrc.GetRect();

			ZalratoAxis axis = new ZalratoAxis();
			axis.SetOrgPos(rect.CenterPoint());
			int width = rect.Width();
			int height = rect.Height();

			ZalratoMemory pBuff = pImgSrc.CreateCompatibleMemory(rect.Width(), rect.Height());
			pBuff.Clear();
			pImgSrc.LockMemory();
			pBuff.LockMemory();

			for (int y = rect.top; y < rect.bottom; y++)
			{
				for (int x = rect.left; x < rect.right; x++)
				{
					// Inverse mapping: each output pixel is rotated by -degree about the center to
					// find its source, so the output has no holes. Positions outside the source
					// get the fill value.
					Point pt = axis.RotateDegree(new Point(x, y), -degree);
					byte* p_out = pBuff.GetMemoryPtr(x, y);
					if (!pImgSrc.IsInMemory(pt))
					{
						if (pImgSrc.IsColorMemory())
						{
							for (int i = 0; i < pImgSrc.ByteSize; i++)
							{
								*p_out = fill;
								p_out++;
							}
						}
						else
						{
							*p_out = fill;
						}
					}
					else
					{
						byte* p_in = pImgSrc.GetMemoryPtr(pt);
						if (pImgSrc.IsColorMemory())
						{
							for (int i = 0; i < pImgSrc.ByteSize; i++)
							{
								*p_out = *p_in++;
								p_out++;
							}
						}
						else
						{
							*p_out = *p_in;
						}
					}
				}
			}
			pImgSrc.UnlockMemory();
			pBuff.UnlockMemory();

			pImgDst.Resize(width, height);
			pImgDst.CopyAll(pBuff);
		}
	} // class ZalratoTransformMemory
}
