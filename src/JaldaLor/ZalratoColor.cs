/*
 * Holds a colour as red, green and blue packed into one long, with alpha kept in a separate byte,
 * and provides arithmetic on it: brightness scaling and offsetting, blending, and reading or
 * adjusting hue and saturation. Instance methods unpack the channels from m_Value with
 * GetRValue/GetGValue/GetBValue, change them and repack them with RGB, so every operation depends
 * on that one layout. The colour operations leave alpha alone; only the constructors, Init and
 * SetAlphaValue set it. RateColor and OffsetColor wrap a System.Drawing.Color in an instance and
 * convert back through the explicit operator, so the input alpha survives.
 */
using System.Drawing;

namespace JaldaLor 
{
	public class ZalratoColor
	{
		/// <summary>
		/// Red sits in bits 0–7, green in bits 8–15 and blue in bits 16–23, as built by RGB; bits
		/// above 23 are ignored when channels are read.
		/// </summary>
		private long	m_Value;

		// a(透過：0が完全透過～255が色質どおり)の値を格納するフィールド
		private byte	m_Alpha = 255;

		public ZalratoColor()
		{
			Init();
		}
		public ZalratoColor( System.Drawing.Color color )
		{
			m_Value = ZalratoColor.RGB( color.R, color.G, color.B );
			m_Alpha = color.A;
		}
		public ZalratoColor( long val )
		{
			m_Value = val;
			m_Alpha = 255;
		}
		public ZalratoColor( ZalratoColor v )
		{
			m_Value = v.GetValue();
			m_Alpha = v.GetAlphaValue();
		}
		public ZalratoColor( byte r, byte g , byte b , byte a = 255)
		{
			m_Value = ZalratoColor.RGB( r, g, b );
			m_Alpha = a;
		}
		public ZalratoColor( int r, int g, int b, byte a = 255 )
		{
			// Only values above 255 are limited here; smaller values go straight to the byte cast.
			if (r > 255) r = 255;
			if (g > 255) g = 255;
			if (b > 255) b = 255;
			m_Value = ZalratoColor.RGB( (byte)r, (byte)g, (byte)b );
			m_Alpha = a;
		}
		public ZalratoColor( int Hue , int Bright )		//Hue:０→３５９で指定
		{
			// SetHue gives the hue with its strongest channel at 255, and Rate then scales all
			// channels by Bright/255. Example: Hue 30 and Bright 128 give (255,127,0), then about
			// 0.502 times that, which is (128,63,0).
			SetHue(Hue);
			double	rate  = (double)Bright / (double)255;
			Rate(rate);
			m_Alpha = 255;
		}

		public void		Init()
		{
			m_Value = 0;
			m_Alpha = 255;
		}
		
		public static explicit operator System.Drawing.Color( ZalratoColor val )
		{
			int r = val.GetRedValue();
			int g = val.GetGreenValue();
			int b = val.GetBlueValue();
			int a = val.GetAlphaValue();
			System.Drawing.Color wc = System.Drawing.Color.FromArgb( a, r,g ,b);
			return wc;
		}

		public static long	RGB( byte r, byte g ,byte b )
		{	//RGBをlongへ
			long col = 0;
			col |= r;
			col |= (long)g << 8;
			// Example: RGB(0x12,0x34,0x56) gives 0x563412.
			col |= (long)b << 16;
			return col;
		}
		public static byte GetRValue( long val )
		{
			// Masking keeps the lowest byte, so any bits above the blue channel never reach a
			// result.
			byte r = (byte)( val & 0xff );
			return r;
		}
		public static byte GetGValue( long val )
		{
			byte g = (byte)( ( val >> 8 ) & 0xff );
			return g;
		}
		public static byte GetBValue( long val )
		{
			byte b = (byte)( ( val >> 16 ) & 0xff );
			return b;
		}

		public static System.Drawing.Color RateColor( System.Drawing.Color colorOrg , double rate )
		{
			//明るさをrate倍にしたカラーを返す
			ZalratoColor col = new ZalratoColor( colorOrg );
			col.Rate( rate );
			System.Drawing.Color wc = (System.Drawing.Color)col;
			return wc;
		}

		public static System.Drawing.Color OffsetColor( System.Drawing.Color colorOrg, byte offset )
		{
			//明るさにoffsetだけ上乗せしたカラーを返す
			ZalratoColor col = new ZalratoColor( colorOrg );
			col.Offset( offset );
			System.Drawing.Color wc = (System.Drawing.Color)col;
			return wc;
		}

		public void SetValue( long val )
		{
			m_Value = val;
		}
		public void SetValue( byte r, byte g ,byte b )
		{
			m_Value = ZalratoColor.RGB( r, g ,b );
		}

		public byte GetRedValue()
		{
			return ZalratoColor.GetRValue( m_Value );
		}
		public byte GetGreenValue()
		{
			return ZalratoColor.GetGValue( m_Value );
		}
		public byte GetBlueValue()
		{
			return ZalratoColor.GetBValue( m_Value );
		}
		public long GetValue()
		{
			return m_Value;
		}

		///<summary>カラー情報をゲットする</summary>
		///<returns> アルファチャンネルの値</returns>
		public byte GetAlphaValue()
		{
			return m_Alpha;
		}
		///<summary>カラー情報をセットする（アルファ)</summary>
		///<param name="val">セットしたいアルファチャンネルの値</param>
		public void SetAlphaValue( byte val )
		{
			m_Alpha = val;
		}

		/// <summary>
		/// Hue is split into six 60-degree sectors; in each, one channel is 255, one is 0 and one
		/// ramps linearly. Example: Hue 90 gives r = 255 − 255·30/60 = 127 after truncation, with g
		/// = 255 and b = 0. Values of 300 or more all fall into the last sector.
		/// </summary>
		public void SetHue( int Hue )
		{
			byte r = 0 ,g = 0 ,b = 0;
			//Hueを色情報に変換
			if ( Hue < 60 )
			{
				r = (byte)0xff;
				g = (byte)( 255d * Hue / 60d );
				b = 0;
			}
			else if ( Hue < 120 )
			{
				r = (byte)( 255d - 255d * (Hue - 60 ) / 60d );
				g = (byte)0xff;
				b = 0;
			}else if ( Hue < 180 )
			{
				r = (byte)0x0;
				g = (byte)0xff;
				b = (byte)( 255d * ( Hue - 120 ) / 60d );
			}
			else if ( Hue < 240 )
			{
				r = (byte)0x0;
				g = (byte)( 255d - 255d * ( Hue - 180 ) / 60d );
				b = (byte)0xff;
			}
			else if ( Hue < 300 )
			{
				r = (byte)( 255d * (Hue - 240 ) / 60d );
				g = (byte)0;
				b = (byte)0xff;
			}
			else
			{
				r = (byte)0xff;
				g = (byte)0;
				b = (byte)( 255d - 255d * ( Hue - 300 ) / 60d );
			}
			m_Value = RGB( r , g ,b );
		}

		public void Offset( int offset )
		{
			//明るさ一律カラー（offset分明るくする）
			int r = ZalratoColor.GetRValue(m_Value);
			int g = ZalratoColor.GetGValue(m_Value);
			int b = ZalratoColor.GetBValue(m_Value);
			// Each channel is clamped to 0–255 after the shift, so a negative offset darkens.
			// Example: r = 250 with offset 10 becomes 255.
			if (r + offset > 255 ) r = 255;
			else if (r + offset < 0 ) r = 0;
			else r += offset;

			if (g + offset > 255 ) g = 255;
			else if (g + offset < 0 ) g = 0;
			else g += offset;

			if (b + offset > 255 ) b = 255;
			else if (b + offset < 0 ) b = 0;
			else b += offset;

			m_Value = ZalratoColor.RGB((byte)r,(byte)g,(byte)b);
		}

		public void Rate( double val )
		{
			byte r = ZalratoColor.GetRValue(m_Value);
			byte g = ZalratoColor.GetGValue(m_Value);
			byte b = ZalratoColor.GetBValue(m_Value);
			// The byte cast truncates the product, and only results above 255 are clamped.
			// Example: 200 × 1.5 = 300 becomes 255, while 200 × 0.33 = 66.
			if ( (double)r * val > 255 ) r = (byte)255;
			else r = (byte)( (double)r * val );

			if ( (double)g * val > 255 ) g = (byte)255;
			else g = (byte)( (double)g * val );

			if ( (double)b * val > 255 ) b = (byte)255;
			else b = (byte)( (double)b * val );
			m_Value = ZalratoColor.RGB(r,g,b);
		}
		public void RateBrightMinus( double val )
		{//明度を下げる
			byte r = ZalratoColor.GetRValue(m_Value);
			byte g = ZalratoColor.GetGValue(m_Value);
			byte b = ZalratoColor.GetBValue(m_Value);
			// Same per-channel scaling and clamping as Rate.
			if ( (double)r * val > 255 ) r = (byte)255;
			else r = (byte)( (double)r * val );

			if ( (double)g * val > 255 ) g = (byte)255;
			else g = (byte)( (double)g * val );

			if ( (double)b * val > 255 ) b = (byte)255;
			else b = (byte)( (double)b * val );
			m_Value = ZalratoColor.RGB(r,g,b);
		}

		public void Blend( long Color , int rate )
		{
			// rate is the percentage taken from Color, and the remainder comes from the current
			// value. Each term is truncated separately. Example: r1 = 200, r2 = 100, rate 25 gives
			// 200·75/100 + 100·25/100 = 150 + 25 = 175.
			if ( rate > 100 ) rate = 100;
			byte 	r , g ,b;
			byte	r1, g1 ,b1 ,r2 ,g2 ,b2;
			r1 = ZalratoColor.GetRValue( m_Value );
			g1 = ZalratoColor.GetGValue( m_Value );
			b1 = ZalratoColor.GetBValue( m_Value );

			r2 = ZalratoColor.GetRValue( Color );
			g2 = ZalratoColor.GetGValue( Color );
			b2 = ZalratoColor.GetBValue( Color );
			int		rate1;
			rate1 = 100 - rate;
			r = (byte)( ( r1 * rate1 / 100 ) + ( r2 * rate / 100 ) );
			g = (byte)( ( g1 * rate1 / 100 ) + ( g2 * rate / 100 ) );
			b = (byte)( ( b1 * rate1 / 100 ) + ( b2 * rate / 100 ) );
			m_Value = ZalratoColor.RGB( r , g , b );
		}

		public int GetHue()
		{
			//色相
			int		Hue = 0;	
			byte	r = ZalratoColor.GetRValue( m_Value );
			byte	g = ZalratoColor.GetGValue( m_Value );
			byte	b = ZalratoColor.GetBValue( m_Value );
			byte	max = 0;
			byte	min = 255;
			if ( max < r ) max = r;
			if ( max < g ) max = g;
			if ( max < b ) max = b;

			if ( min > r ) min = r;
			if ( min > g ) min = g;
			if ( min > b ) min = b;
			
			bool	jd1 = false;
			bool	jd2 = false;

			// jd1 and jd2 need green or blue to be strictly largest. Ties, and the case where red
			// is largest, fall through to the red branch.
			jd1 = ( g > r && g > b );
			jd2 = ( b > r && b > g );

			// A grey, including black and white, has no hue, so it reports 0.
			if ( max - min == 0 ) return 0;
			if ( jd1 )
			{
				if ( min == b )
				{
					Hue = (int)( ( (double)max - (double)r ) / ( (double)max - (double)min ) * 60 + 60 );
				}else{
					Hue = (int)( ( (double)b - (double)min ) / ( (double)max - (double)min ) * 60 + 120 );
				}
			}else if ( jd2 )
			{
				if ( min == r )
				{
					Hue = (int)( ( (double)max - (double)g ) / ( (double)max - (double)min ) * 60 + 180 );
				}else{
					Hue = (int)( ( (double)r - (double)min ) / ( (double)max - (double)min ) * 60 + 240 );
				}
			}else
			{
				if ( min == g )
				{
					// Example: pure red (255,0,0) has min == g, so it gives (255−0)/255·60 + 300 =
					// 360, which the wrap below turns into 0.
					Hue = (int)( ( (double)max - (double)b ) / ( (double)max - (double)min ) * 60 + 300 );
				}else{
					// Example: (255,128,0) gives 128/255·60 = 30.
					Hue = (int)( ( (double)g - (double)min ) / ( (double)max - (double)min ) * 60 + 00 );
				}
			}

			if ( Hue == 360 ) Hue = 0;
			return Hue;
		}
		public int GetSaturation()
		{
			// 彩度
			int		Saturation = 0;
			byte	r = ZalratoColor.GetRValue( m_Value );
			byte	g = ZalratoColor.GetGValue( m_Value );
			byte	b = ZalratoColor.GetBValue( m_Value );
			byte	max = 0;
			byte	min = 255;
			if ( max < r ) max = r;
			if ( max < g ) max = g;
			if ( max < b ) max = b;

			if ( min > r ) min = r;
			if ( min > g ) min = g;
			if ( min > b ) min = b;

			if ( max > 0 )
			{
				// Gives a value from 0 to 255 measured against the brightest channel. Black stays
				// 0 because max is 0. Example: (200,100,50) gives 150·255/200 = 191.
				Saturation = (int)( (max - min) *255 / max );
			}
			return Saturation;
		}

		public void SetSaturationZero()
		{
			// Uses the channel average from GetBrightness. Example: (255,0,0) becomes (85,85,85).
			byte	br =  (byte)GetBrightness();
			m_Value = ZalratoColor.RGB( br , br , br );
		}

		public int GetBrightness()
		{
			//明度
			int		Bright = 0;
			byte	r = ZalratoColor.GetRValue( m_Value );
			byte	g = ZalratoColor.GetGValue( m_Value );
			byte	b = ZalratoColor.GetBValue( m_Value );
			// This is the truncated mean of the three channels, not the largest one. Example:
			// (255,128,0) gives 127.
			Bright = (int)( ( r + g + b ) / 3 );
			return Bright;
		}

		public void RateSaturation( int rate )
		{
			//彩度（Saturation)をrate%にする
			byte	r = ZalratoColor.GetRValue( m_Value );
			byte	g = ZalratoColor.GetGValue( m_Value );
			byte	b = ZalratoColor.GetBValue( m_Value );
			byte	max = 0;
			byte	min = 255;
			if ( max < r ) max = r;
			if ( max < g ) max = g;
			if ( max < b ) max = b;

			if ( min > r ) min = r;
			if ( min > g ) min = g;
			if ( min > b ) min = b;
			
			int	temp;
			// The pivot is the colour's own grey, the middle of its brightest and darkest channel,
			// so a grey stays as it is. Results below 0 or above 255 wrap when cast to byte; rate
			// is not clamped.
			temp = ( max + min ) / 2;
			r = (byte)( temp + ( ( r - temp ) * rate / 100 ) );
			g = (byte)( temp + ( ( g - temp ) * rate / 100 ) );
			b = (byte)( temp + ( ( b - temp ) * rate / 100 ) );
			m_Value = RGB( r , g , b );
		}

		/// <summary>
		/// Works like the instance RateSaturation but returns a colour built with FromArgb(r,g,b),
		/// so it is opaque whatever the input alpha was.
		/// </summary>
		public static System.Drawing.Color RateSaturation( System.Drawing.Color col, int rate )
		{
			//彩度（Saturation)をrate%にする
			byte	r = col.R;
			byte	g = col.G;
			byte	b = col.B;
			byte	max = 0;
			byte	min = 255;
			if ( max < r ) max = r;
			if ( max < g ) max = g;
			if ( max < b ) max = b;

			if ( min > r ) min = r;
			if ( min > g ) min = g;
			if ( min > b ) min = b;
			
			int	temp;
			temp = ( max + min ) / 2;
			r = (byte)( temp + ( ( r - temp ) * rate / 100 ) );
			g = (byte)( temp + ( ( g - temp ) * rate / 100 ) );
			b = (byte)( temp + ( ( b - temp ) * rate / 100 ) );

			System.Drawing.Color rescol;
			rescol = System.Drawing.Color.FromArgb( (int)r , (int)g , (int)b );

			return rescol;
		}

		public void ChangeSameHue(long Color)
		{
			// The brightness is captured before SetHue overwrites m_Value, and the new hue is then
			// scaled back to that channel average.
			int Bright = GetBrightness();
			ZalratoColor tempcol = new ZalratoColor( Color );
			// A grey Color reports hue 0, so it gives a red hue.
			int	hue = tempcol.GetHue();
			SetHue( hue );
			byte	r = ZalratoColor.GetRValue( m_Value );
			byte	g = ZalratoColor.GetGValue( m_Value );
			byte	b = ZalratoColor.GetBValue( m_Value );
			double	rate = 1;
			int temp = r + b + g;
			// The scale factor makes the channel sum equal 3·Bright, but Rate clamps at 255, so
			// the sum can fall short. Example: grey (90,90,90) with a red Color gives SetHue
			// (255,0,0) and rate 270/255 ≈ 1.059. Red would be 270, so it stays 255.
			if ( temp > 0 ) rate = (double)Bright * 3/ (double)( temp );
			Rate(rate);
		}
	}

}
