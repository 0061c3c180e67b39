/*
 * Keeps images in System.Drawing bitmaps in four forms: an 8-bit grey image on an indexed bitmap
 * whose palette shows index n as grey n, a variant that holds its pixels in a byte array and
 * writes them into a bitmap only when saving, a grey wrapper that adopts a caller's bitmap, and a
 * 24- or 32-bit colour image. Raw pixel access follows one order: LockMemory locks the bitmap and
 * stores its BitmapData, GetMemoryPtr turns x and y into an address inside that data, and
 * UnlockMemory releases it. GetMemoryPtr needs that lock. Draw, Save and GetPixel work on the
 * bitmap object directly.
 */
using System;
using System.Drawing;

namespace JaldaLor
{
	#region 08ビットグレイ
	/// <summary>
	/// Grey image stored as an 8bpp indexed bitmap. _color_map gives a false-colour view of its
	/// levels, which DrawPart uses in colour mode.
	/// </summary>
	public class ZalratoMemoryGray : ZalratoMemory
	{
		protected Bitmap _bmp;						// 画像データ
		/// <summary>
		/// Set only between LockMemory and UnlockMemory and null otherwise; LockMemory uses null to
		/// tell whether the bitmap is already locked.
		/// </summary>
		protected System.Drawing.Imaging.BitmapData _img;

		/// <summary>
		/// Has 255 entries, so grey levels 0..254 get a false colour and level 255 is drawn as
		/// stored.
		/// </summary>
		protected System.Drawing.Imaging.ColorMap[] _color_map = new System.Drawing.Imaging.ColorMap[255];

		public ZalratoMemoryGray(int x, int y) : base(x, y, 8)
		{
			for (int i = 0; i < 255; i++)
			{
				_color_map[i] = new System.Drawing.Imaging.ColorMap();
				// Spreads grey level i over 0..360 for ZalratoColor, e.g. i=127 gives 360*127/255
				// = 179 with integer division.
				int waru = 360 * i / 255;
				ZalratoColor t_color = new ZalratoColor(waru);
				_color_map[i].OldColor = Color.FromArgb(i, i, i);
				_color_map[i].NewColor = Color.FromArgb( (int)t_color.GetRedValue(), 
														 (int)t_color.GetGreenValue(),  
														 (int)t_color.GetBlueValue() );

			}
			m_BitSize = 8;
		}

		/// <summary>
		/// Replaces any existing bitmap with a blank 8bpp indexed one of m_SizeX by m_SizeY, so
		/// earlier pixels are lost; returns 0.
		/// </summary>
		public override int Create()
		{
			if(_bmp != null)
			{
				_bmp.Dispose();
				_bmp = null;
			}

			_bmp = new Bitmap( m_SizeX, m_SizeY, System.Drawing.Imaging.PixelFormat.Format8bppIndexed );

			System.Drawing.Imaging.ColorPalette cp = _bmp.Palette;

			// Grey palette: index i shows as (i,i,i), so a stored byte can be read directly as
			// brightness.
			for(int i=0; i<256;i++)
			{
				cp.Entries[i] = Color.FromArgb(i,i,i);
			}

			// The Palette property hands back a copy, so the edited palette only takes effect once
			// it is assigned back.
			_bmp.Palette = cp;

			int ret = 0;
			if(_bmp == null)
			{
				ret = -1;
			}

			return ret;
		}
		/// <summary>
		/// Fresh grey image of the same size; no pixels are copied into it.
		/// </summary>
		public override ZalratoMemory CreateCompatibleMemory()
		{
			ZalratoMemoryGray pImg = new ZalratoMemoryGray(m_SizeX, m_SizeY);
			return pImg;
		}
		public override ZalratoMemory CreateCompatibleMemory(int sizex, int sizey)
		{
			ZalratoMemoryGray img = new ZalratoMemoryGray( sizex, sizey );
			return img;
		}
		/// <summary>
		/// The size change goes through Create, so the image comes back blank at the new size.
		/// </summary>
		public override void Resize(int x, int y)
		{
			m_SizeX = x;
			m_SizeY = y;
			Create();
		}


		public override Bitmap GetBitmap()
		{
			return _bmp;
		}

		/// <summary>
		/// Keeps the file's own pixel format and size, so the bitmap need not be 8bpp indexed
		/// afterwards; returns -1 when the file does not exist.
		/// </summary>
		public override int Read( string FileName)
		{
			if( !System.IO.File.Exists( FileName ) )
			{
				return -1;
			}
			if (_bmp != null)
			{
				_bmp.Dispose();
			}
			_bmp = new Bitmap( FileName );
			if( _bmp == null )
			{
				return -1;
			}
			m_SizeX = _bmp.Width;
			m_SizeY = _bmp.Height;

			return 0;
		}
		public override int Save( string  FileName)
		{
			if(_bmp == null)
			{
				return -1;
			}

			try
			{
				// The extension is compared in upper case, so .jpg and .JPG both select JPEG;
				// .jpeg is not matched here and falls through to the plain Save.
				string ext = ZalratoFileManager.GetExtensionNotPiriod(FileName).ToUpper();
				if(ext == "BMP")
				{
					_bmp.Save(FileName, System.Drawing.Imaging.ImageFormat.Bmp);
				}
				else if(ext == "JPG")
				{
					_bmp.Save(FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				else if(ext.ToUpper() == "PNG")
				{
					_bmp.Save(FileName, System.Drawing.Imaging.ImageFormat.Png);
				}
				else if(ext == "TIFF" || ext == "TIF")
				{
					_bmp.Save(FileName, System.Drawing.Imaging.ImageFormat.Tiff);
				}
				else if(ext == "GIF")
				{
					_bmp.Save(FileName, System.Drawing.Imaging.ImageFormat.Gif);
				}
				else
				{
					_bmp.Save(FileName); 
				}
			}
			catch (Exception)
			{
				// Any exception during the save is reported as -1 rather than propagated.
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// HSL brightness (0..1) scaled by alpha, so an opaque grey near (100,100,100) gives about
		/// 100 and a fully transparent pixel gives 0; the cast truncates.
		/// </summary>
		public override byte GetPixel( int x, int y )
		{
			Color col = _bmp.GetPixel( x, y );
			float f = col.GetBrightness() * col.A;
			byte b = (byte) f;
			return b;
		}
		public override Color GetPixelColor(int x, int y)
		{
			Color col = _bmp.GetPixel(x, y);
			return col;
		}

		/// <summary>
		/// Averages four samples taken at the truncated point and at x+0.9 and y+0.9. For example,
		/// x=3.2 uses columns 3 and 4, while x=3.05 uses column 3 twice. The truncated mean is
		/// returned as an opaque grey.
		/// </summary>
		public override ZalratoColor GetSubPixel( double x, double y)
		{
			ZalratoColor newColor = new ZalratoColor();
			int num = 0;
			int sum = 0;

			sum += (int)GetPixel((int)x, (int)y);
			num++;
			sum += (int)GetPixel((int)(x+.9), (int)y);
			num++;
			sum += (int)GetPixel((int)x, (int)(y+.9));
			num++;
			sum += (int)GetPixel((int)(x+.9), (int)(y+.9));
			num++;
			if(num > 0)
			{
				byte temp = (byte)(sum/num);
				newColor = new ZalratoColor(temp,temp,temp, 255);
			}
			return newColor;
		}

		#region 明るさの平均を計算
		/// <summary>
		/// One byte per pixel, so the address is Scan0 + x + y*Stride. Stride can exceed the width
		/// because rows are padded; for example, width 10 usually has stride 12. Needs LockMemory
		/// first, since _img is null otherwise.
		/// </summary>
		public override unsafe byte* GetMemoryPtr(int x, int y)
		{
			unsafe
			{
				byte* pA = (byte*)_img.Scan0;
				return (byte*)(pA + x + (int)(y * _img.Stride));
			}
		}
		/// <summary>
		/// Mean of the bytes inside rect that exceed lowcut, with right and bottom exclusive. For
		/// example, bytes 0, 10 and 20 with lowcut 5 give (10+20)/2 = 15. Returns 0 when no byte
		/// passes. It reads through GetMemoryPtr without locking, so the caller must hold
		/// LockMemory.
		/// </summary>
		public override unsafe long Average(ZalratoRect rect, int mabiki, byte lowcut)
		{
			long ret = 0;

			long sum = 0;										// 合計
			long count = 0;										// カウント

			for (int y = rect.top; y < rect.bottom; y++)
			{
				byte* pA = GetMemoryPtr(rect.left, y);
				for (int x = rect.left; x < rect.right; x++)
				{
					if (*pA > lowcut)
					{
						sum += *pA;
						count++;
					}
					pA++;
				}
			}
			if (count > 0)
			{
				ret = sum / count;
			}
			return ret;
		}
		/// <summary>
		/// Same average taken over the whole image, via GetRect.
		/// </summary>
		public override long Average(int mabiki, byte lowcut)
		{
			ZalratoRect rect = GetRect();
			long ret = Average(rect, mabiki, lowcut);
			return ret;
		}
		#endregion

		#region 固定化
		/// <summary>
		/// Locks only once: a second call while locked does nothing, and a single UnlockMemory
		/// releases the lock, so locks do not nest.
		/// </summary>
		public override void LockMemory()
		{
			if (_img == null)
			{
				_img = _bmp.LockBits(new Rectangle(0, 0, _bmp.Width, _bmp.Height),
									System.Drawing.Imaging.ImageLockMode.ReadWrite,
									System.Drawing.Imaging.PixelFormat.Format8bppIndexed);
			}
		}
		public override void UnlockMemory()
		{
			if (_img != null)
			{
				_bmp.UnlockBits(_img);
				_img = null;
			}
		}
		#endregion
		public override void Draw(ref  System.Drawing.Graphics pDC, Rectangle rect)
		{
			if( _bmp == null ){return;}

			Image img = _bmp;

			// In mono mode only pure blue and pure black are remapped, to black and white; all
			// other colours are drawn as stored.
			if( IsDispModeMono() )
			{
				System.Drawing.Imaging.ColorMap[] colormap = 
				{ 
					new System.Drawing.Imaging.ColorMap(),
					new System.Drawing.Imaging.ColorMap()
				};
				colormap[0].OldColor = Color.Blue;
				colormap[0].NewColor = Color.Black;
				colormap[1].OldColor = Color.Black;
				colormap[1].NewColor = Color.White;

				System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
				attr.SetRemapTable(colormap);
				pDC.DrawImage( img, rect, 0, 0, _bmp.Width, _bmp.Height, GraphicsUnit.Pixel, attr);
			}
			else
			{
				pDC.DrawImage( img, rect);
			}
		}
		/// <summary>
		/// 一部表示（カラーマップ対応）
		/// </summary>
		/// <param name="pDC"></param>
		/// <param name="VireRect"></param>
		/// <param name="rectImagePart"></param>
		public override void DrawPart(ref Graphics pDC, Rectangle VireRect, Rectangle rectImagePart)
		{
			if( _bmp == null ){return;}

			// Colour mode remaps grey levels 0..254 through _color_map.
			if( IsDispModeColor() )
			{
				System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
				attr.SetRemapTable( _color_map );

				pDC.DrawImage( _bmp, 
							   VireRect, 
							   rectImagePart.Left, rectImagePart.Top, rectImagePart.Width, rectImagePart.Height,
							   GraphicsUnit.Pixel, attr);
			}
			else if( IsDispModeMono() )
			{
				// Threshold view: levels below m_DispThreshold draw black and the rest draw white,
				// so threshold 128 turns 127 black and 128 white. Level 255 has no entry and is
				// drawn as stored.
				System.Drawing.Imaging.ColorMap[] colormap = new System.Drawing.Imaging.ColorMap[255];
				for (int i = 0; i < 255; i++)
				{
					colormap[i] = new System.Drawing.Imaging.ColorMap();
					colormap[i].OldColor = Color.FromArgb(i, i, i);

					if (IsDispModeMono() )
					{
						if( i < m_DispThreshold )
							colormap[i].NewColor = Color.Black;
						else
							colormap[i].NewColor = Color.White;
					}
				}

				System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
				attr.SetRemapTable( colormap );
				pDC.DrawImage( _bmp, 
							   VireRect, 
							   rectImagePart.Left, rectImagePart.Top, rectImagePart.Width, rectImagePart.Height,
							   GraphicsUnit.Pixel, attr);
			}
			else
			{
				// Any other mode draws the part unchanged.
				pDC.DrawImage( _bmp, 
							   VireRect, 
							   rectImagePart,
							   GraphicsUnit.Pixel );
			}

		}
		/// <summary>
		/// Copies the source rect with right and bottom inclusive (left 2 to right 4 copies 3 bytes
		/// per row) to startpoint in this image. Both images are unlocked on return, even if the
		/// caller had locked them beforehand.
		/// </summary>
		public override void CopyFrom(ZalratoMemory pImgSrc, ZalratoRect rect, Point startpoint)
		{
			unsafe
			{
				LockMemory();
				pImgSrc.LockMemory();

				int j = 0;
				for (int y = rect.top; y <= rect.bottom; y++)
				{
					byte* src_ptr = pImgSrc.GetMemoryPtr(rect.left, y);
					byte* dst_ptr = GetMemoryPtr(startpoint.X, startpoint.Y + j);

					for (int x = rect.left; x <= rect.right; x++)
					{
						*dst_ptr = *src_ptr;
						dst_ptr++;
						src_ptr++;
					}
					j++;
				}

				UnlockMemory();
				pImgSrc.UnlockMemory();
			}
		}
		/// <summary>
		/// If the sizes differ, this bitmap is first recreated blank at the source size. Then width
		/// bytes are copied per row, which leaves out the stride padding.
		/// </summary>
		public override void CopyAll(ZalratoMemory pImgSrc)
		{
			unsafe
			{
				if (GetRect() != pImgSrc.GetRect())
				{
					m_SizeX = pImgSrc.GetSizeX();
					m_SizeY = pImgSrc.GetSizeY();
					Create();
				}

				LockMemory();
				pImgSrc.LockMemory();

				for (int y = 0; y < m_SizeY; y++)
				{
					byte* src_ptr = pImgSrc.GetMemoryPtr(0, y);
					byte* dst_ptr = GetMemoryPtr(0, y);

					for (int x = 0; x < m_SizeX; x++)
					{
						*dst_ptr = *src_ptr;
						dst_ptr++;
						src_ptr++;
					}
				}

				UnlockMemory();
				pImgSrc.UnlockMemory();
			}
		}
		/// <summary>
		/// Uses the caller's bitmap itself as storage, so later writes through this object change
		/// that bitmap.
		/// </summary>
		public override void Copy(Bitmap bmp)
		{
			_bmp = bmp;
			m_SizeX = _bmp.Width;
			m_SizeY = _bmp.Height;
		}
		/// <summary>
		/// Bytes go straight to Scan0 in order, so the array must follow the bitmap's stride,
		/// padding included, and be no longer than Stride times the height.
		/// </summary>
		public override void Copy(byte[] byteData)
		{
			LockMemory();
			System.Runtime.InteropServices.Marshal.Copy(byteData, 0, _img.Scan0, byteData.Length);
			UnlockMemory();
		}
		/// <summary>
		/// Locks the whole bitmap as 24bpp and, within rect (right and bottom exclusive), sets each
		/// pixel's B, G and R to their mean, so (30,60,90) becomes (60,60,60). It leaves _img null
		/// afterwards.
		/// </summary>
		public unsafe void Test(ZalratoRect rect)
		{
			_img = _bmp.LockBits(new Rectangle(0, 0, _bmp.Width, _bmp.Height),
					System.Drawing.Imaging.ImageLockMode.ReadWrite,
					System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			if (_img == null)
			{
				return;
			}
			unsafe
			{
				byte* ptr = (byte*)_img.Scan0;

				for (int y = rect.top; y < rect.bottom; y++)
				{
						byte* pSrc = &ptr[_img.Stride * y + rect.left * 3];
						for (int x = rect.left; x < rect.right; x++)
						{
							byte Gr_B = *(pSrc);
							byte Gr_G = *(pSrc + 1);
							byte Gr_R = *(pSrc + 2);

							byte Gray = (byte)((Gr_B + Gr_G + Gr_R)/3);

							*pSrc++ = Gray;
							*pSrc++ = Gray;
							*pSrc++ = Gray;
						}
				}
			}

			if (_img != null)
			{
				_bmp.UnlockBits(_img);
				_img = null;
			}
		}

		/// <summary>
		/// Writes 0, which the palette shows as black, to width bytes of each row under its own
		/// lock.
		/// </summary>
		public unsafe override void Clear()
		{
			unsafe
			{
				LockMemory();
				for (int y = 0; y < m_SizeY; y++)
				{
					byte* dst_ptr = GetMemoryPtr(0, y);
					for (int x = 0; x < m_SizeX; x++)
					{
						*dst_ptr = 0;
						dst_ptr++;
					}
				}
				UnlockMemory();
			}
		}

	}
	#endregion
	#region 08ビットグレイ（保存がバイトのみ）

	/// <summary>
	/// Keeps pixels in _byteData, one byte per pixel row by row, and writes them into _bmp only in
	/// Save.
	/// </summary>
	public class ZalratoMemoryGrayByte : ZalratoMemoryGray
	{
		private byte[] _byteData;

		public ZalratoMemoryGrayByte(int x, int y) : base(x, y)
		{
		}
		/// <summary>
		/// Allocates m_SizeX*m_SizeY zeroed bytes and no bitmap; _bmp stays whatever Read or Copy
		/// last set.
		/// </summary>
		public override int Create()
		{
			if(_byteData != null)
			{
				_byteData = null;
			}

			_byteData = new byte[m_SizeX * m_SizeY];
			return 0;
		}

		/// <summary>
		/// Needs a bitmap from Read or Copy and returns -1 without one.
		/// </summary>
		public override int Save( string FileName)
		{
			if(_bmp == null)
			{
				return -1;
			}

			if(_bmp != null)
			{
				// SetPixel cannot write an indexed bitmap, so the pixels go to a copy that it can.
				if ((_bmp.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0)
				{
					Bitmap indexed = _bmp;
					_bmp = new Bitmap(indexed);
					indexed.Dispose();
				}
				// The array is read row-major with n = j + i*m_SizeX; for example, width 4 and
				// pixel (1,2) give index 9.
				for(int i=0; i<m_SizeY; i++)
				{
					for(int j=0; j<m_SizeX; j++)
					{
						int n = (int)(j + i * m_SizeX);
						int temp = _byteData[n];

						Color col = Color.FromArgb( temp, temp, temp);
						_bmp.SetPixel(j,i,col);
					}
				}
			}
			// Format choice and error handling come from the grey Save.
			int ret = base.Save(FileName);
			return ret;
		}
		#region 明るさの平均を計算
		/// <summary>
		/// Returns a null pointer for every x and y, since the pixels live in _byteData rather than
		/// in a locked bitmap.
		/// </summary>
		public override unsafe byte* GetMemoryPtr(int x, int y)
		{
			byte *p = null;
			return p;
		}
		#endregion
	}
	#endregion
	#region 08ビットグレイのラッパー

	/// <summary>
	/// Grey image that adopts an existing bitmap instead of creating one.
	/// </summary>
	public class ZalratoMemoryGrayWrapper : ZalratoMemoryGray
	{
		public ZalratoMemoryGrayWrapper(Bitmap bmp) : base(bmp.Width, bmp.Height)
		{
			_bmp = bmp;
		}
		/// <summary>
		/// Does nothing, so the wrapped bitmap is kept; Resize therefore only changes the recorded
		/// size.
		/// </summary>
		public override int Create()
		{
			return 0;
		}
		/// <summary>
		/// Compatible images are ordinary ZalratoMemoryGray objects, not wrappers.
		/// </summary>
		public override ZalratoMemory CreateCompatibleMemory()
		{
			ZalratoMemoryGray pImg = new ZalratoMemoryGray(m_SizeX, m_SizeY);
			return pImg;
		}
		public override ZalratoMemory CreateCompatibleMemory(int sizex, int sizey)
		{
			ZalratoMemoryGray img = new ZalratoMemoryGray(sizex, sizey);
			return img;
		}
		public override void Resize(int x, int y)
		{
			m_SizeX = x;
			m_SizeY = y;
			Create();
		}

		public override byte GetPixel(int x, int y)
		{
			Color col = _bmp.GetPixel(x, y);
			float f = col.GetBrightness() * col.A;
			byte b = (byte)f;
			return b;
		}

		#region 明るさの平均を計算
		public override unsafe byte* GetMemoryPtr(int x, int y)
		{
			unsafe
			{
				byte* pA = (byte*)_img.Scan0;
				return (byte*)(pA + x + (int)(y * _img.Stride));
			}
		}
		#endregion
		public override void Copy(Bitmap bmp)
		{
			_bmp = bmp;
			m_SizeX = _bmp.Width;
			m_SizeY = _bmp.Height;
		}
		public override void Copy(byte[] byteData)
		{
			LockMemory();
			System.Runtime.InteropServices.Marshal.Copy(byteData, 0, _img.Scan0, byteData.Length);
			UnlockMemory();
		}
	}
	#endregion
	#region 24ビットカラー
	/// <summary>
	/// Colour image held in a Bitmap with pixels in B, G, R order. Read keeps the file's depth, so
	/// ByteSize tells a 24-bit file (3) from others. As with ZalratoMemoryGray, pointers from
	/// GetMemoryPtr are valid only between LockMemory and UnlockMemory.
	/// </summary>
	public class ZalratoMemoryColor : ZalratoMemory
	{
		protected Bitmap _bmp;
		protected System.Drawing.Imaging.BitmapData _img;

		public ZalratoMemoryColor(int x, int y, int bitSize) : base(x, y, bitSize)
		{
			m_bColorMemory = true;
		}

		/// <summary>
		/// Any depth other than 32 becomes 24, so a requested 8 or 16 gives a 24bpp RGB bitmap; the
		/// old bitmap is disposed first.
		/// </summary>
		public override int Create()
		{
			if (_bmp != null)
			{
				_bmp.Dispose();
			}
			if (m_BitSize != 32)
			{
				m_BitSize = 24;
			}
			_bmp = new Bitmap(m_SizeX, m_SizeY, (m_BitSize == 32) ? System.Drawing.Imaging.PixelFormat.Format32bppArgb
																   : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			return 0;
		}

		public override void Resize(int x, int y)
		{
			m_SizeX = x;
			m_SizeY = y;
			Create();
		}

		/// <summary>
		/// Loads a bmp, png or jpg file into a copy, so the file is not kept open. The file is
		/// opened as a stream, so its path takes the same forms as other file access. Returns -1
		/// when the file is missing or is not an image.
		/// </summary>
		public override int Read(string FileName)
		{
			if (!System.IO.File.Exists(FileName))
			{
				return -1;
			}
			try
			{
				using (System.IO.FileStream fs = System.IO.File.OpenRead(FileName))
				using (Bitmap file = new Bitmap(fs))
				{
					Bitmap copy = file.Clone(new Rectangle(0, 0, file.Width, file.Height), file.PixelFormat);
					if (_bmp != null)
					{
						_bmp.Dispose();
					}
					_bmp = copy;
				}
			}
			catch (Exception)
			{
				return -1;
			}
			m_SizeX = _bmp.Width;
			m_SizeY = _bmp.Height;
			// Depth comes from the loaded file, for example 32 for an ARGB PNG, and GetMemoryPtr
			// steps by the matching byte size.
			m_BitSize = Image.GetPixelFormatSize(_bmp.PixelFormat);
			return 0;
		}

		/// <summary>
		/// Grey copy of the same size; each pixel is the plain mean of its B, G and R.
		/// </summary>
		public unsafe ZalratoMemoryGray ToGray()
		{
			ZalratoMemoryGray gray = new ZalratoMemoryGray(m_SizeX, m_SizeY);
			// The source is locked as 24bpp whatever its stored depth, so every pixel is read as
			// three bytes.
			System.Drawing.Imaging.BitmapData src = _bmp.LockBits(new Rectangle(0, 0, m_SizeX, m_SizeY),
									System.Drawing.Imaging.ImageLockMode.ReadOnly,
									System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			gray.LockMemory();
			for (int y = 0; y < m_SizeY; y++)
			{
				byte* pSrc = (byte*)src.Scan0 + y * src.Stride;
				// Source rows advance by the source stride, while destination rows come from the
				// grey image's own GetMemoryPtr under its lock.
				byte* pDst = gray.GetMemoryPtr(0, y);
				for (int x = 0; x < m_SizeX; x++)
				{
					*pDst++ = (byte)((pSrc[0] + pSrc[1] + pSrc[2]) / 3);
					pSrc += 3;
				}
			}
			gray.UnlockMemory();
			_bmp.UnlockBits(src);
			return gray;
		}

		/// <summary>
		/// Steps ByteSize bytes per pixel; for example, x=5 in a 24-bit image lies 15 bytes into
		/// the row.
		/// </summary>
		public override unsafe byte* GetMemoryPtr(int x, int y)
		{
			byte* pA = (byte*)_img.Scan0;
			return pA + x * ByteSize + y * _img.Stride;
		}

		public override void LockMemory()
		{
			if (_img == null)
			{
				// Locks in the bitmap's own format, so the layout matches the step GetMemoryPtr
				// uses.
				_img = _bmp.LockBits(new Rectangle(0, 0, _bmp.Width, _bmp.Height),
									System.Drawing.Imaging.ImageLockMode.ReadWrite, _bmp.PixelFormat);
			}
		}

		public override void UnlockMemory()
		{
			if (_img != null)
			{
				_bmp.UnlockBits(_img);
				_img = null;
			}
		}
	}
	#endregion
}
