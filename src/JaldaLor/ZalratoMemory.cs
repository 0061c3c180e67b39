/*
 * Models a rectangular pixel buffer with a size, a bit depth, a display mode and a display
 * threshold, and runs pixel operations over it. Most members are virtual stubs that return a
 * default or do nothing, so storage, drawing and file I/O come from a subclass. The loops written
 * here (fill, color replacement, byte-wise multiply, overlay, paste, running sums, difference)
 * depend on only a few virtual hooks. Each one calls LockMemory on every image it touches, walks
 * rows from GetMemoryPtr(x, y), and steps ByteSize bytes per pixel when IsColorMemory is true and
 * one byte otherwise. It then calls UnlockMemory. Color pixels are read and written in B, G, R
 * order, with alpha as a fourth byte when ByteSize is 4.
 */
using System;
using System.Linq;
using System.Drawing;

namespace JaldaLor
{
    /// <summary>
    /// Pixel loops in this class assume that GetMemoryPtr returns the start of a contiguous run of
    /// bytes for row y beginning at column x, because they advance the pointer across the whole row
    /// without asking again.
    /// </summary>
    public class ZalratoMemory
    {
        /// <summary>
        /// Only stored and queried here. The constructor sets it to Gray. DispMode_Max comes after
        /// the three real modes, so its value, 3, equals their count.
        /// </summary>
        public enum DispMode
        {
            DispMode_Gray,
            DispMode_Mono,
            DispMode_Color,
            DispMode_Max
        }
        /// <summary>
        /// The defaults 256, 256 and 8 are always replaced by the constructor's arguments before
        /// Create runs.
        /// </summary>
        protected int m_SizeX = 256;
        protected int m_SizeY = 256;
        protected int m_BitSize = 8;
        /// <summary>
        /// Bytes per pixel, found by integer division of the bit depth. Examples: 8 gives 1, 24
        /// gives 3 and 32 gives 4. The color loops use it as the per-pixel stride, and a value of 4
        /// is what makes them treat the fourth byte as alpha.
        /// </summary>
        public int ByteSize
        {
            get
            {
                return m_BitSize / 8; 
            }
        }
        public int BitSize
        {
            get
            { 
                return m_BitSize; 
            }
        }
        /// <summary>
        /// Read through IsColorMemory to choose between the multi-byte and single-byte path in
        /// every pixel loop. The base constructor does not set it, so it stays at false unless
        /// something else assigns it.
        /// </summary>
        protected bool m_bColorMemory;
        protected ZalratoRect m_DrawArea = new ZalratoRect();
        protected Point m_Target = new Point();
        protected ZalratoMemory.DispMode m_DispMode;
        /// <summary>
        /// The constructor sets the same value again through SetDispThreshold(128).
        /// </summary>
        protected byte m_DispThreshold = 128;
        protected Object m_cs = new Object();

        /// <summary>
        /// The size and bit depth are assigned before Create is called, so an overriding Create
        /// sees them. Create is virtual and called from this base constructor, so a subclass
        /// override runs before the subclass constructor's own body.
        /// </summary>
        public ZalratoMemory(int x,int y,int bitSize=8)
        {
            m_SizeX = x;
            m_SizeY = y;
            m_BitSize = bitSize;

            SetDispMode(ZalratoMemory.DispMode.DispMode_Gray);
            this.SetDispThreshold(128);
            Create();
        }       

        /// <summary>
        /// Clamps rect to the image. Example: a 256x256 image and rect (-10, 5, 300, 20) become X=0
        /// and Width=256-0=256. A negative X or Y shortens the rectangle by the part cut off, so its
        /// right and bottom edges stay where they were.
        /// </summary>
        public Rectangle LimitRect(Rectangle rect)
        {
            // Rectangle is a struct, so this works on a copy and the caller's rectangle is left
            // unchanged.
            Rectangle rectLimit = rect;
            if (rectLimit.X < 0) { rectLimit.Width += rectLimit.X; rectLimit.X = 0; }
            if (rectLimit.Y < 0) { rectLimit.Height += rectLimit.Y; rectLimit.Y = 0; }
            // Right is X + Width. On a 256-wide image, X=200 with Width=100 gives Right=300, which
            // is above 255, so Width becomes 256-200=56. A rectangle with X=0 and Width=256 also
            // takes this branch but keeps Width=256.
            if (rectLimit.Right > (Width - 1)) rectLimit.Width = Width - rectLimit.X;
            if (rectLimit.Bottom > (Height - 1)) rectLimit.Height = Height - rectLimit.Y;
            return rectLimit;
        }

        /// <summary>
        /// The base returns null. Callers need a subclass that builds a real bitmap.
        /// </summary>
        public virtual Bitmap GetBitmap()
        {
            return null;
        }

        /// <summary>
        /// サイズ、モードに応じたメモリを作成する
        /// </summary>
        public virtual int Create()
        {
            return 0;
        }

        /// <summary>
        /// インスタンスメモリのサイズが同じか確認
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool IsSameSize(ZalratoMemory p)
        {
            // Only width and height are compared. Two images with different bit depths or color
            // flags still count as the same size.
            bool bRet = (m_SizeX == p.GetSizeX() && m_SizeY == p.GetSizeY());
            return bRet;
        }

        /// <summary>
        /// モノクロ<-> カラー　<-> グレーもサポート
        /// </summary>
        /// <returns></returns>
        public virtual ZalratoMemory CreateCompatibleMemory()
        {
            return null;
        }

        /// <summary>
        /// モノクロ<-> カラー　<-> グレーもサポート サイズ指定付き
        /// </summary>
        /// <returns></returns>
        public virtual ZalratoMemory CreateCompatibleMemory(int sizex, int sizey)
        {
            return null;
        }

        public virtual void InvertPixel(Point pos)
        {
        }

        /// <summary>
        /// Wraps the coordinates in a Point and dispatches to the virtual Point overload, so a
        /// subclass only has to override that one.
        /// </summary>
        public virtual void InvertPixel(int x,int y)
        {
            InvertPixel(new Point(x, y));
        }

        public bool IsColorMemory()
        {
            return m_bColorMemory;
        }

        public virtual void Clear()
        {
        }

        // 先頭アドレスを取得する
        public virtual unsafe byte* GetMemoryPtr(int x, int y)
        {
            return null;
        }

        public virtual unsafe byte* GetMemoryPtr(Point startpos)
        {
            // Forwards to the (x, y) overload, so overriding that one covers both.
            return this.GetMemoryPtr(startpos.X, startpos.Y);
        }

        public virtual long Average(ZalratoRect rect, int mabiki, byte lowcut)
        {
            return 0;
        }

        public virtual long Average(int mabiki, byte lowcut)
        {
            return 0;
        }

        /// <summary>
        /// Converts the Rectangle to a ZalratoRect and calls the virtual ZalratoRect overload, so
        /// subclasses implement averaging once.
        /// </summary>
        public virtual long Average(Rectangle rect, int mabiki, byte lowcut)
        {
            ZalratoRect trect = new ZalratoRect(rect);
            long val = Average(trect, mabiki, lowcut);
            return val;
        }

        /// <summary>
        /// The base does nothing. The pixel loops call it on each image before they take any
        /// pointer and call UnlockMemory when they finish, so an override can pin or map the buffer
        /// for that span.
        /// </summary>
        public virtual void LockMemory()
        {
        }

        public virtual void UnlockMemory()
        {
        }

        public virtual void Draw(ref Graphics pDC, int mabiki)
        {
        }

        public virtual void Draw(ref Graphics pDC, Rectangle rect)
        {
        }

        // Part
        public virtual void DrawPart(ref Graphics pDC, Rectangle VireRect, Rectangle rectImagePart)
        {
        }


        /// <summary>
        /// The color argument is boxed. Color memories unbox it as a Color, and others unbox it as
        /// a byte. Unboxing needs the exact type, so passing a boxed int to a gray memory throws
        /// InvalidCastException.
        /// </summary>
        public virtual unsafe void Fill(Object color)
        {
            this.LockMemory();
            for (int y = 0; y < this.Height; y++)
            {
                byte* ptr = this.GetMemoryPtr(0, y);

                for (int x = 0; x < this.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        // The unbox happens once per pixel inside the loop, but it gives the same
                        // value each time.
                        Color orgColor = (Color)color;

                        *(ptr++) = orgColor.B;
                        *(ptr++) = orgColor.G;
                        *(ptr++) = orgColor.R;
                        // A 3-byte pixel gets only B, G and R. Alpha is written only when ByteSize
                        // is 4, so that the pointer advances exactly one pixel in both cases.
                        if (this.ByteSize==4)
                        {
                            *(ptr++) = orgColor.A;
                        }
                    }
                    else
                    {
                        *ptr = (byte)color;
                        ptr += 1;
                    }
                }
            }
            this.UnlockMemory();
        }

        /// <summary>
        /// In gray memories, every byte equal to orgColor becomes replaceColor. In color memories,
        /// whether a pixel is rewritten depends on its alpha byte, and a rewritten pixel gets
        /// replaceColor's B, G and R plus alpha 255.
        /// </summary>
        public virtual unsafe void ReplaceColor(Object orgColor, Object replaceColor)
        {
            this.LockMemory();
            for (int y = 0; y < this.Height; y++)
            {
                byte* ptr = this.GetMemoryPtr(0, y);

                for (int x = 0; x < this.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        Color org = (Color)orgColor;
                        byte alpha = 0xff;
                        // A 3-byte pixel has no alpha byte, so it is treated as alpha 255.
                        if (ByteSize == 4)
                        {
                            alpha = *(ptr + 3);
                            byte r = *(ptr + 2);
                            byte g = *(ptr + 1);
                            byte b = *ptr;
                        }
                        else
                        {
                            alpha = 255;
                            byte r = *(ptr + 2);
                            byte g = *(ptr + 1);
                            byte b = *ptr;
                        }

                        // Because 3-byte pixels are given alpha 255 above, only 4-byte pixels
                        // whose fourth byte is 0 reach this rewrite.
                        if( alpha == 0)
                        {
                            Color replace = (Color)replaceColor;
                            *(ptr++) = replace.B;
                            *(ptr++) = replace.G;
                            *(ptr++) = replace.R;
                            if (this.ByteSize == 4)
                            {
                                *(ptr++) = 0xff;
                            }
                        }
                        else
                        {
                            // A pixel that is left unchanged still has to be skipped by its full
                            // width, so the pointer stays on pixel boundaries.
                            ptr += ByteSize;
                        }
                    }
                    else
                    {
                        // Both arguments are unboxed as byte here. Boxing them as any other
                        // numeric type throws InvalidCastException.
                        if (*ptr == (byte)orgColor)
                        {
                            *ptr = (byte)replaceColor;
                        }
                        ptr += 1;
                    }
                }
            }
            this.UnlockMemory();
        }

        /// <summary>
        /// Multiplies each byte of this image by the matching byte of memPlus, divides by 255, and
        /// stores the result back into this image. For example, 200 and 128 give 25600/255 = 100.
        /// memPlus is untouched except for the resize below. The two images are aligned at their
        /// top-left corners.
        /// </summary>
        public virtual unsafe void Jyozan(ZalratoMemory memPlus, Object maskColor)
        {

            // サイズ調整
            if (memPlus.Width < this.Width || memPlus.Height < this.Height)
            {
                // Both ratios are in percent. For this=400x300 and memPlus=200x200: xmag=200 and
                // ymag=150, so 200 is passed. The larger ratio is taken so that one factor covers
                // both directions. memPlus is both source and destination of
                // ZalratoTransformMemory.Mag, so the caller's object is modified.
                double xmag = (this.Width * 100.0) / memPlus.Width;
                double ymag = (this.Height * 100.0) / memPlus.Height;
                double mag = Math.Max(xmag, ymag);
                ZalratoTransformMemory.Mag(memPlus, memPlus, mag);
            }

            // Both images are locked for the whole pass and released in reverse order after the
            // loop.
            memPlus.LockMemory();
            this.LockMemory();

            for (int y = 0; y < this.Height; y++)
            {
                byte* ptrSrc = this.GetMemoryPtr(0, y);
                // Row y of memPlus pairs with row y of this image. The loop runs over this image's
                // size, so memPlus must be at least as large after the resize.
                byte* ptrDst = memPlus.GetMemoryPtr(0, y);
                for (int x = 0; x < this.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        Color orgColor = (Color)maskColor;
                        byte alpha = 0xff;
                        byte r=0;
                        byte g=0;
                        byte b=0;
                        // Channel bytes are read so that the transparency test below can use
                        // alpha. A 3-byte source is treated as fully opaque.
                        if (this.ByteSize == 4)
                        {
                            alpha = *(ptrSrc + 3);    //Alphaが最後
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        else
                        {
                            alpha = 255;
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        byte alpha2 = 0xff;
                        if (memPlus.ByteSize == 4)
                        {
                            alpha2 = *(ptrDst + 3);
                        }

                        Color col = Color.FromArgb(r, g, b);

                        // If either image has alpha 0 at this pixel, the pixel is left unchanged.
                        // Each pointer advances by its own image's pixel size, so images with
                        // different byte sizes stay aligned.
                        if (alpha == 0 || alpha2 == 0)
                        {
                            ptrSrc += this.ByteSize;
                            ptrDst += memPlus.ByteSize;
                            continue;
                        }

                        // Bytes of this pixel past memPlus's pixel size are skipped and not
                        // multiplied. With a 4-byte image over a 3-byte memPlus, B, G and R are
                        // multiplied and alpha keeps its value.
                        for (int byteidx = 0; byteidx < this.ByteSize; byteidx++)
                        {
                            if (memPlus.ByteSize <= byteidx)
                            {
                                ptrSrc += 1;
                            }
                            else
                            {
                                // The largest product is 255*255=65025, which fits in an int.
                                // Dividing by 255 brings it back to 0..255, so the byte cast
                                // cannot wrap.
                                int data = *ptrSrc * *ptrDst;
                                byte newdata = (byte)(data / 255);
                                *ptrSrc = newdata;
                                ptrSrc += 1;
                                ptrDst += 1;
                            }
                        }
                        // memPlus's bytes past this image's pixel width are stepped over too.
                        ptrDst += Math.Max(0, memPlus.ByteSize - this.ByteSize);


                    }
                    else
                    {
                        // In gray memories, pixels of this image equal to maskColor keep their
                        // value. maskColor must be a boxed byte.
                        if (*ptrSrc != (byte)maskColor)
                        {
                            int data = *ptrSrc * *ptrDst;
                            byte newdata = (byte)(data / 255);
                            *ptrSrc = (byte)newdata;
                        }
                        ptrSrc += 1;
                        ptrDst += 1;
                    }
                }
            }
            this.UnlockMemory();
            memPlus.UnlockMemory();
        }



        /// <summary>
        /// Same per-byte multiply as Jyozan, but memPlus keeps its size and is placed centered on
        /// this image, shifted by the offsets. The loop runs over memPlus's size. The placed
        /// rectangle must lie inside this image, because pointers are taken directly at those
        /// coordinates.
        /// </summary>
        public virtual unsafe void Jyozan2(ZalratoMemory memPlus, Object maskColor, Int32 offsetX, Int32 offsetY)
        {
            memPlus.LockMemory();
            this.LockMemory();

            // Integer division centers memPlus. For this=640x480, memPlus=100x100 and offset
            // (10,-20): startX=540/2+10=280 and startY=380/2-20=170. An odd difference rounds
            // toward zero, so 101/2 gives 50.
            int startX = (Width - memPlus.Width) / 2 + offsetX;
            int startY = (Height - memPlus.Height) / 2 + offsetY;

            for (int y = 0; y < memPlus.Height; y++)
            {
                // Source row startY+y begins at column startX, and memPlus row y begins at column
                // 0, so pixel (x, y) of memPlus meets pixel (startX+x, startY+y) of this image.
                byte* ptrSrc = this.GetMemoryPtr(startX, startY + y);
                byte* ptrDst = memPlus.GetMemoryPtr(0, y);
                for (int x = 0; x < memPlus.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        Color orgColor = (Color)maskColor;
                        byte alpha = 0xff;
                        byte r = 0;
                        byte g = 0;
                        byte b = 0;
                        if (this.ByteSize == 4)
                        {
                            alpha = *(ptrSrc + 3);    //Alphaが最後
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        else
                        {
                            alpha = 255;
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        byte alpha2 = 0xff;
                        if (memPlus.ByteSize == 4)
                        {
                            alpha2 = *(ptrDst + 3);
                        }

                        Color col = Color.FromArgb(r, g, b);

                        // Pixels that are transparent in either image are passed over by their own
                        // pixel sizes, exactly as in Jyozan.
                        if (alpha == 0 || alpha2 == 0)
                        {
                            ptrSrc += this.ByteSize;
                            ptrDst += memPlus.ByteSize;
                            continue;
                        }

                        for (int byteidx = 0; byteidx < this.ByteSize; byteidx++)
                        {
                            if (memPlus.ByteSize <= byteidx)
                            {
                                ptrSrc += 1;
                            }
                            else
                            {
                                // 255*255 fits in an int, and the quotient by 255 stays within
                                // 0..255.
                                int data = *ptrSrc * *ptrDst;
                                byte newdata = (byte)(data / 255);
                                *ptrSrc = newdata;
                                ptrSrc += 1;
                                ptrDst += 1;
                            }
                        }
                        // memPlus's bytes past this image's pixel width are stepped over too.
                        ptrDst += Math.Max(0, memPlus.ByteSize - this.ByteSize);

                    }
                    else
                    {
                        // Gray pixels of this image that equal maskColor are left unchanged.
                        if (*ptrSrc != (byte)maskColor)
                        {
                            int data = *ptrSrc * *ptrDst;
                            byte newdata = (byte)(data / 255);
                            *ptrSrc = (byte)newdata;
                        }
                        ptrSrc += 1;
                        ptrDst += 1;
                    }
                }
            }
            this.UnlockMemory();
            memPlus.UnlockMemory();
        }


        /// <summary>
        /// Copies memPlus pixels into this image where they are not masked, after scaling memPlus
        /// up in place if it is smaller, with both images aligned at the top-left. In color
        /// memories a memPlus pixel whose RGB equals maskColor is not copied. In gray memories the
        /// test is on this image's own byte instead.
        /// </summary>
        public virtual unsafe void OverLay(ZalratoMemory memPlus, Object maskColor)
        {
            if (memPlus.Width < this.Width || memPlus.Height < this.Height)
            {
                // The same percent scale as in Jyozan. The larger of the width and height ratios
                // is applied to memPlus in place.
                double xmag = (this.Width * 100.0) / memPlus.Width;
                double ymag = (this.Height * 100.0) / memPlus.Height;
                double mag = Math.Max(xmag, ymag);
                ZalratoTransformMemory.Mag(memPlus, memPlus, mag);
            }
            memPlus.LockMemory();
            this.LockMemory();

            for (int y = 0; y < this.Height; y++)
            {
                byte* ptrSrc = this.GetMemoryPtr(0, y);
                byte* ptrDst = memPlus.GetMemoryPtr(0, y);
                for (int x = 0; x < this.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        Color orgColor = (Color)maskColor;
                        byte alpha = 0xff;
                        byte r = 0;
                        byte g = 0;
                        byte b = 0;
                        if (this.ByteSize == 4)
                        {
                            alpha = *(ptrSrc + 3);    //Alphaが最後
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        else
                        {
                            alpha = 255;
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        Color dstColor = Color.White;

                        // Both branches read B, G and R from the first three bytes of the memPlus
                        // pixel, so memPlus needs at least 3 bytes per pixel here. The alpha byte,
                        // if any, is read separately below.
                        if (memPlus.ByteSize == 4)
                        {
                            dstColor = Color.FromArgb(*(ptrDst + 2), *(ptrDst + 1), *ptrDst);
                        }
                        else
                        {
                            dstColor = Color.FromArgb(*(ptrDst + 2), *(ptrDst + 1), *ptrDst);
                        }

                        byte alpha2 = 0xff;
                        if (memPlus.ByteSize == 4)
                        {
                            alpha2 = *(ptrDst + 3);
                        }

                        Color col = Color.FromArgb(r, g, b);

                        // Only R, G and B are compared with maskColor, so the mask color's alpha
                        // plays no part. A matching memPlus pixel, or a transparent pixel in
                        // either image, leaves this image's pixel unchanged.
                        if (alpha == 0 || alpha2 == 0 || (dstColor.R==orgColor.R && dstColor.G == orgColor.G && dstColor.B == orgColor.B ))
                        {
                            ptrSrc += this.ByteSize;
                            ptrDst += memPlus.ByteSize;
                            continue;
                        }

                        
                        // memPlus bytes are copied one-for-one up to the smaller of the two pixel
                        // sizes. Any extra bytes of this pixel keep their old values.
                        for (int byteidx = 0; byteidx < this.ByteSize; byteidx++)
                        {
                            if (memPlus.ByteSize <= byteidx)
                            {
                                ptrSrc += 1;
                            }
                            else
                            {
                                *ptrSrc = *ptrDst;
                                ptrSrc += 1;
                                ptrDst += 1;
                            }
                        }
                        // memPlus's bytes past this image's pixel width are stepped over too.
                        ptrDst += Math.Max(0, memPlus.ByteSize - this.ByteSize);
                    }
                    else
                    {
                        // The gray test looks at this image's byte, not memPlus's. Only pixels of
                        // this image that are not maskColor are overwritten.
                        if (*ptrSrc != (byte)maskColor)
                        {
                            *ptrSrc = *ptrDst;
                        }
                        ptrSrc += 1;
                        ptrDst += 1;
                    }
                }
            }
            this.UnlockMemory();
            memPlus.UnlockMemory();
        }


        /// <summary>
        /// Overlay with memPlus centered on this image and shifted by the offsets, using the same
        /// start formula as Jyozan2. The loop covers memPlus's full size, so the placed area must
        /// lie inside this image.
        /// </summary>
        public virtual unsafe void OverLay2(ZalratoMemory memPlus, Object maskColor, Int32 offsetX, Int32 offsetY)
        {
            memPlus.LockMemory();
            this.LockMemory();

            int startX = (Width - memPlus.Width) / 2 + offsetX;
            int startY = (Height - memPlus.Height) / 2 + offsetY;

            for (int y = 0; y < memPlus.Height; y++)
            {
                // Pixel (x, y) of memPlus is written to pixel (startX+x, startY+y) of this image.
                byte* ptrSrc = this.GetMemoryPtr(startX, startY + y);
                byte* ptrDst = memPlus.GetMemoryPtr(0, y);
                for (int x = 0; x < memPlus.Width; x++)
                {
                    if (this.IsColorMemory())
                    {
                        Color orgColor = (Color)maskColor;
                        byte alpha = 0xff;
                        byte r = 0;
                        byte g = 0;
                        byte b = 0;
                        if (this.ByteSize == 4)
                        {
                            alpha = *(ptrSrc + 3);    //Alphaが最後
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        else
                        {
                            alpha = 255;
                            r = *(ptrSrc + 2);
                            g = *(ptrSrc + 1);
                            b = *ptrSrc;            //b
                        }
                        Color dstColor = Color.White;

                        if (memPlus.ByteSize == 4)
                        {
                            dstColor = Color.FromArgb(*(ptrDst + 2), *(ptrDst + 1), *ptrDst);
                        }
                        else
                        {
                            dstColor = Color.FromArgb(*(ptrDst + 2), *(ptrDst + 1), *ptrDst);
                        }

                        byte alpha2 = 0xff;
                        if (memPlus.ByteSize == 4)
                        {
                            alpha2 = *(ptrDst + 3);
                        }

                        Color col = Color.FromArgb(r, g, b);

                        // RGB equal to maskColor in memPlus, or alpha 0 in either image, leaves
                        // the pixel as it is.
                        if (alpha == 0 || alpha2 == 0 || (dstColor.R == orgColor.R && dstColor.G == orgColor.G && dstColor.B == orgColor.B))
                        {
                            ptrSrc += this.ByteSize;
                            ptrDst += memPlus.ByteSize;
                            continue;
                        }

                        for (int byteidx = 0; byteidx < this.ByteSize; byteidx++)
                        {
                            if (memPlus.ByteSize <= byteidx)
                            {
                                ptrSrc += 1;
                            }
                            else
                            {
                                *ptrSrc = *ptrDst;
                                ptrSrc += 1;
                                ptrDst += 1;
                            }
                        }
                        // memPlus's bytes past this image's pixel width are stepped over too.
                        ptrDst += Math.Max(0, memPlus.ByteSize - this.ByteSize);
                    }
                    else
                    {
                        // As in OverLay, the gray mask test is on this image's own byte.
                        if (*ptrSrc != (byte)maskColor)
                        {
                            *ptrSrc = *ptrDst;
                        }
                        ptrSrc += 1;
                        ptrDst += 1;
                    }
                }
            }
            this.UnlockMemory();
            memPlus.UnlockMemory();
        }

        public virtual void Fill(ZalratoRect rect, long val)
        {
        }

        public virtual void FillOut(ZalratoRect rect, long val)
        {
        }

        public virtual void DrawRect(ZalratoRect rect, long val)
        {
        }

        public virtual void CopyFrom(ZalratoMemory pImgSrc, ZalratoRect rect, Point startpoint)
        {
        }

        /// <summary>
        /// The copied area is placed at rect's own top-left, so it lands at the same coordinates it
        /// came from.
        /// </summary>
        public virtual void CopyFrom(ZalratoMemory pImgSrc, ZalratoRect rect)
        {
            this.CopyFrom(pImgSrc, rect, rect.TopLeft);
        }

        /// <summary>
        /// Unlike the ZalratoRect overload, the copied area lands at (0,0) here.
        /// </summary>
        public virtual void CopyFrom(ZalratoMemory pImgSrc, Rectangle rect)
        {
            
            // The Rectangle is converted to a ZalratoRect before the virtual three-argument
            // overload is called.
            ZalratoRect trect = new ZalratoRect(rect);
            this.CopyFrom(pImgSrc, trect, new Point(0,0));
        }

        public virtual void CopyAll(ZalratoMemory pImgSrc)
        {
        }

        /// <summary>
        /// Copies the whole of this image into pImgDst, with its top-left at dstStartPos, row by
        /// row. There is no clipping, so the image must fit entirely inside pImgDst. pImgDst must
        /// also use the same bytes per pixel, because only this image's ByteSize sets the stride.
        /// </summary>
        public virtual unsafe void PasteTo(ZalratoMemory pImgDst, Point dstStartPos)
        {
            LockMemory();
            pImgDst.LockMemory();
            int dsty = 0;
            for (int y = 0; y < Height; y++)
            {
                byte* src = GetMemoryPtr(0, y);
                byte* dst = pImgDst.GetMemoryPtr(dstStartPos.X, dstStartPos.Y + dsty);
                for (int x = 0; x < Width; x++)
                {
                    *(dst) = *(src);
                    if (IsColorMemory())
                    {
                        for (Int32 byteidx = 0; byteidx < this.ByteSize; byteidx++)
                        {
                            *(dst) = *(src);
                            dst += 1;
                            src += 1;
                        }
                    }
                    else
                    {
                        dst += 1;
                        src += 1;
                    }
                }
                // Destination row advances in step with y, so source row y goes to destination row
                // dstStartPos.Y + y.
                dsty += 1;
            }
            UnlockMemory();
            pImgDst.UnlockMemory();
        }

        // pImgSrcのStartPOSとMemoryの左上の場所
        public virtual unsafe void PasteFrom(ZalratoMemory pImgSrc, Point myStartPos)
        {
            // Both images are locked before the intersection test, so the early return below must
            // release both.
            LockMemory();
            pImgSrc.LockMemory();
            // The area the source would cover in this image's coordinates.
            Rectangle rectThis = new Rectangle(myStartPos.X, myStartPos.Y, pImgSrc.Width, pImgSrc.Height);
            Rectangle rectInter = Rectangle.Intersect(rectThis, (Rectangle)GetRect());
            // No overlap at all. Both locks are released and nothing is copied.
            if (rectInter.IsEmpty)
            {
                UnlockMemory();
                pImgSrc.UnlockMemory();
                return;
            }
            // The whole source fits inside this image, so every source row is copied whole to its
            // place.
            if (rectInter.Width == rectThis.Width && rectInter.Height == rectThis.Height)
            {
                int dsty = 0;
                for (int y = 0; y < pImgSrc.Height; y++)
                {
                    byte* ptrSrc = pImgSrc.GetMemoryPtr(0, y);
                    byte* ptrDst = GetMemoryPtr(myStartPos.X, myStartPos.Y + dsty);
                    for (int x = 0; x < pImgSrc.Width; x++)
                    {
                        if (this.IsColorMemory())
                        {
                            for (Int32 byteidx = 0; byteidx < this.ByteSize; byteidx++)
                            {
                                *(ptrDst) = *(ptrSrc);
                                ptrDst += 1;
                                ptrSrc += 1;
                            }
                        }
                        else
                        {
                            *(ptrDst) = *(ptrSrc);
                            ptrDst += 1;
                            ptrSrc += 1;
                        }
                    }
                    dsty += 1;
                }
            }
            else if (myStartPos.X < 0)
            {
                //        | image
                // |------------------------|
                // |******                  |
                // |------------------------|
                // Source rows that fall outside this image are skipped, as are source columns
                // left of x=0. Example: source width 100 at X=-30 leaves an intersection width of
                // 70, so the copy starts at source column 30.
                int dsty = rectInter.Top - myStartPos.Y;
                int skipwidth = pImgSrc.Width - rectInter.Width;
                // y runs over source rows, and dsty starts at the same value and rises with it, so
                // source row y lands on destination row myStartPos.Y + y. For example, with Y=-5
                // the first copied source row is 5, which lands on row 0.
                for (int y = dsty; y < rectInter.Bottom - myStartPos.Y; y++)
                {
                    byte* ptrSrc = pImgSrc.GetMemoryPtr(skipwidth, y);
                    // Destination column is 0, because the part left of the image edge has been
                    // cut off.
                    byte* ptrDst = GetMemoryPtr(0, myStartPos.Y + dsty);
                    for (int x = 0; x < rectInter.Width; x++)
                    {
                        if (this.IsColorMemory())
                        {
                            for (Int32 byteidx = 0; byteidx < this.ByteSize; byteidx++)
                            {
                                *(ptrDst) = *(ptrSrc);
                                ptrDst += 1;
                                ptrSrc += 1;
                            }
                        }
                        else
                        {
                            *(ptrDst) = *(ptrSrc);
                            ptrDst += 1;
                            ptrSrc += 1;
                        }
                    }
                    dsty += 1;
                }
            }
            else
            {
                // |------------------------|
                // |                ********|
                // |------------------------|
                //           |  image  |
                // Overhang on the right side, or above or below. Each source row inside this image
                // is copied from its start, limited to the intersection width.
                int dsty = rectInter.Top - myStartPos.Y;
                // Here X is not negative, so no columns are skipped at the source's start.
                // Limiting each row to rectInter.Width cuts the part past the right edge, and the
                // row range cuts any part above or below the image.
                for (int y = dsty; y < rectInter.Bottom - myStartPos.Y; y++)
                {
                    byte* ptrSrc = pImgSrc.GetMemoryPtr(0, y);
                    byte* ptrDst = GetMemoryPtr(myStartPos.X, myStartPos.Y + dsty);
                    for (int x = 0; x < rectInter.Width; x++)
                    {
                        if (this.IsColorMemory())
                        {
                            for (Int32 byteidx = 0; byteidx < this.ByteSize; byteidx++)
                            {
                                *(ptrDst) = *(ptrSrc);
                                ptrDst += 1;
                                ptrSrc += 1;
                            }
                        }
                        else
                        {
                            *(ptrDst) = *(ptrSrc);
                            ptrDst += 1;
                            ptrSrc += 1;
                        }
                    }
                    dsty += 1;
                }
            }
            UnlockMemory();
            pImgSrc.UnlockMemory();
        }

        public virtual void Copy(Bitmap bmp)
        {
        }

        public virtual void Copy(byte[] byteData)
        {
        }

        /// <summary>
        /// The base returns 0 for every position.
        /// </summary>
        public virtual byte GetPixel(int x, int y)
        {
            return 0;
        }

        /// <summary>
        /// The base returns a default ZalratoColor regardless of position.
        /// </summary>
        public virtual ZalratoColor GetSubPixel(double x, double y)
        {
            return new ZalratoColor();
        }

        public virtual byte GetPixel(Point startpos)
        {
            return GetPixel(startpos.X, startpos.Y);
        }


        public virtual void SetPixel(int x, int y, byte color)
        {
        }

        public virtual void SetPixel(Point startpos, byte color)
        {
            SetPixel(startpos.X, startpos.Y, color);
        }

        public virtual Color GetPixelColor(Point pos)
        {
            return GetPixelColor(pos.X, pos.Y);
        }

        public virtual Color GetPixelColor(int x, int y)
        {
            // The base returns black for every position.
            return Color.Black;
        }

        public ZalratoRect GetRect()
        {
            // The last two arguments are m_SizeX-1 and m_SizeY-1. A 256x256 image gives (0, 0,
            // 255, 255). PasteFrom converts this to a Rectangle for its intersection test.
            ZalratoRect rect = new ZalratoRect(0, 0, m_SizeX - 1, m_SizeY - 1);
            return rect;
        }

        public int GetSizeY()
        {
            return m_SizeY;
        }

        public int GetSizeX()
        {
            return m_SizeX;
        }

        public int Width
        {
            get { return m_SizeX; }
        }
        public int Height
        {
            get { return m_SizeY; }
        }
        /// <summary>
        /// Only the stored dimension changes, and nothing is reallocated. Every loop bounded by
        /// Width or Height then uses the new value, so it has to agree with the actual buffer.
        /// </summary>
        public void SetSizeY(int y)
        {
            m_SizeY = y;
        }

        public void SetSizeX(int x)
        {
            m_SizeX = x;
        }

        /// <summary>
        /// A half-open range. Valid coordinates are 0..m_SizeX-1 and 0..m_SizeY-1, so x == m_SizeX
        /// is outside.
        /// </summary>
        public bool IsInMemory(int x, int y)
        {
            bool bRet = false;
            if (x < m_SizeX && y < m_SizeY && x >= 0 && y >= 0)
            {
                bRet = true;
            }
            return bRet;
        }

        public bool IsInMemory(Point pos)
        {
            bool bRet = IsInMemory(pos.X, pos.Y);
            return bRet;
        }

        public void SetDrawArea(ZalratoRect rect)
        { 
            m_DrawArea = rect; 
        }
        public virtual int Save(string FileName)
        {
            return 0;
        }

        public virtual int Read(string FileName)
        {
            return 0;
        }

        public ZalratoMemory.DispMode GetDispMode()
        {
            return m_DispMode;
        }

        public void SetDispMode(ZalratoMemory.DispMode val)
        {
            m_DispMode = val;
        }

        /// <summary>
        /// A shortcut for SetDispMode with the Gray value. The Mono and Color setters below follow
        /// the same pattern.
        /// </summary>
        public void SetDispModeGray()
        {
            m_DispMode = ZalratoMemory.DispMode.DispMode_Gray;
        }

        public void SetDispModeMono()
        {
            m_DispMode = ZalratoMemory.DispMode.DispMode_Mono;
        }

        public void SetDispModeColor()
        {
            m_DispMode = ZalratoMemory.DispMode.DispMode_Color;
        }

        public bool IsDispModeGray()
        {
            return (m_DispMode == ZalratoMemory.DispMode.DispMode_Gray);
        }

        public bool IsDispModeMono()
        {
            return (m_DispMode == ZalratoMemory.DispMode.DispMode_Mono);
        }

        public bool IsDispModeColor()
        {
            return (m_DispMode == ZalratoMemory.DispMode.DispMode_Color);
        }

        public byte GetDispThreshold()
        {
            return m_DispThreshold; 
        }

        public void SetDispThreshold(byte val)
        { 
            m_DispThreshold = val; 
        }

        /// <summary>
        /// The base does nothing. Trim relies on an override that gives the image the new size.
        /// </summary>
        public virtual void Resize(int x, int y)
        {
        }

        /// <summary>
        /// Cuts this image down to rect. The order matters: the content is copied out into a
        /// temporary image before Resize, and copied back with CopyAll only after this image has
        /// its new size. CreateCompatibleMemory must be overridden, because the base returns null
        /// and the next line would then throw NullReferenceException.
        /// </summary>
        public void Trim(ZalratoRect rect)
        {
            ZalratoMemory p = CreateCompatibleMemory(rect.Width(), rect.Height());
            p.CopyFrom(this, rect, new Point(0, 0));
            this.Resize(rect.Width(), rect.Height());
            this.CopyAll(p);
        }

        /// <summary>
        /// A running window sum over one-byte pixels, with rect's right and bottom exclusive. On
        /// the first call it sums the whole rect into total and the left column into left. On later
        /// calls it expects rect to have moved one column right. For example, with columns 10..19
        /// first and 11..20 next, it subtracts the stored column-10 sum, adds column 20, and stores
        /// column 11 as the new left.
        /// </summary>
        public virtual unsafe void Total(ZalratoRect rect, ref long total, ref long left, bool bFirst)
        {
            long myTotal = 0;
            long lfTotal = 0;
            if (bFirst)
            {
                for (int y = rect.top; y < rect.bottom; y++)
                {
                    byte* ptr = GetMemoryPtr(rect.left, y);
                    for (int x = rect.left; x < rect.right; x++)
                    {
                        if (x == rect.left)
                        {
                            // left sums the left column over every row, as the later calls do.
                            lfTotal += *ptr;
                        }
                        myTotal += *ptr;
                        ptr += 1;
                    }
                }
                total = myTotal;
                left = lfTotal;
            }
            else
            {
                long myright = 0;
                for (int y = rect.top; y < rect.bottom; y++)
                {
                    // 右側
                    byte* p2 = GetMemoryPtr(rect.right - 1, y);
                    myright += *p2;

                    // 左
                    byte* p1 = GetMemoryPtr(rect.left, y);
                    lfTotal += *p1;
                }

                // The previous left column must be subtracted before left is overwritten below.
                // Doing it the other way round would subtract the new column instead.
                total -= left;
                total += myright;
                left = lfTotal;
            }
        }

        /// <summary>
        /// Builds a new compatible image whose pixels inside rect hold this minus other, shifted by
        /// 128 and clamped to 0..255. Examples: 100-100 gives 128, 200-50 gives 278 and is clamped
        /// to 255, and 50-200 gives -22 and is clamped to 0. Pixels outside rect keep whatever the
        /// new image holds. All three images are read one byte per pixel at the same coordinates.
        /// </summary>
        public unsafe ZalratoMemory Difference(ref ZalratoMemory other, ZalratoRect rect)
        {
            ZalratoMemory p = this.CreateCompatibleMemory();
            p.Save("D:\\compati.bmp");
            // All three images stay locked for the whole pass.
            LockMemory();
            other.LockMemory();
            p.LockMemory();

            int xleft = rect.left;
            for (int y = rect.top; y < rect.bottom; y++)
            {
                byte* ptr1 = this.GetMemoryPtr(xleft, y);
                byte* ptr2 = other.GetMemoryPtr(xleft, y);
                byte* ptrDst = p.GetMemoryPtr(xleft, y);
                for (int x = xleft; x < rect.right; x++)
                {
                    int i = *(ptr1);
                    int j = *(ptr2);
                    int k = i - j + 128;
                    byte val;
                    if (k > 255)
                    {
                        val = 255;
                    }
                    else if (k < 0)
                    {
                        val = 0;
                    }
                    else
                    {
                        val = (byte)k;
                    }

                    *(ptrDst) = val;
                    ptr1 += 1;
                    ptr2 += 1;
                    ptrDst += 1;
                }
            }
            UnlockMemory();
            other.UnlockMemory();
            p.UnlockMemory();
            return p;
        }


        /// <summary>
        /// The base reports 1. This is separate from BitSize, which comes from the constructor
        /// argument.
        /// </summary>
        public virtual int BitCount
        {
            get
            {
                return 1;
            }
        }
    }
}
