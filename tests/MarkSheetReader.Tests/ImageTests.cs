/*
 * Exercises the image library the mark search relies on: colour and grey memories read from files,
 * projections and histograms, coordinate mapping, labelling, rotation and scaling, edge and
 * centroid measuring, run-length regions and drawing through ZalratoDC. Test images are built as
 * white GDI+ bitmaps holding black rectangles, saved to a temp folder, read back into a
 * ZalratoMemoryColor and turned grey. Their levels are therefore 255 or 0 unless a test writes
 * others. Pixel, SetPixels and Bytes reach the raw buffer through pointers and wrap that access in
 * LockMemory and UnlockMemory.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 14: image memories and the processing the mark search rests on.</summary>
    public class ImageTests
    {
        /// <summary>
        /// Reads the first byte of pixel (x, y), which for a grey memory is its level; the memory
        /// is locked only for this one read.
        /// </summary>
        private static unsafe byte Pixel(ZalratoMemory mem, int x, int y)
        {
            mem.LockMemory();
            byte value = *mem.GetMemoryPtr(x, y);
            mem.UnlockMemory();
            return value;
        }

        /// <summary>A white grey memory with a dark rectangle.</summary>
        private static ZalratoMemoryGray Gray(int width, int height, Rectangle dark)
        {
            // The picture goes through a BMP file because ZalratoMemoryColor.Read takes a path.
            // The 1x1 size given to the constructor is replaced by the file's size, as the size
            // checks in the next test show. A Rectangle.Empty dark area fills nothing and gives an
            // all-white memory.
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.FillRectangle(Brushes.Black, dark);
                }
                string file = Path.Combine(Temp.Folder(), "g.bmp");
                bmp.Save(file, ImageFormat.Bmp);
                ZalratoMemoryColor color = new ZalratoMemoryColor(1, 1, 24);
                Assert.Equal(0, color.Read(file));
                return color.ToGray();
            }
        }

        [Fact]
        public void ColorMemoryReadsA24BitImageAndMakesItsGreyCopy()
        {
            string file = Path.Combine(Temp.Folder(), "c.png");
            using (Bitmap bmp = new Bitmap(4, 3, PixelFormat.Format24bppRgb))
            {
                // Color.FromArgb(30, 60, 120) is red 30, green 60, blue 120; the grey level
                // asserted below, 70, is their plain mean (30 + 60 + 120) / 3.
                bmp.SetPixel(2, 1, Color.FromArgb(30, 60, 120));
                bmp.Save(file, ImageFormat.Png);
            }
            ZalratoMemoryColor color = new ZalratoMemoryColor(10, 10, 24);
            Assert.Equal(0, color.Read(file));
            // ByteSize is the file's bytes per pixel: 3 here for 24-bit, and 1 for the 8-bit file
            // in the next test.
            Assert.Equal(3, color.ByteSize);
            Assert.Equal(4, color.GetSizeX());
            Assert.Equal(3, color.GetSizeY());

            ZalratoMemoryGray gray = color.ToGray();
            Assert.Equal(4, gray.GetSizeX());
            Assert.Equal(70, Pixel(gray, 2, 1));
            // Pixels never set in a new 24-bit bitmap are black, so their grey level is 0.
            Assert.Equal(0, Pixel(gray, 0, 0));
        }

        [Fact]
        public void AnImageOfAnotherDepthIsToldApartAndAFileThatIsNoImageFails()
        {
            string folder = Temp.Folder();
            using (Bitmap bmp = new Bitmap(4, 3, PixelFormat.Format8bppIndexed))
            {
                bmp.Save(Path.Combine(folder, "8.bmp"), ImageFormat.Bmp);
            }
            File.WriteAllText(Path.Combine(folder, "text.bmp"), "not an image");
            ZalratoMemoryColor color = new ZalratoMemoryColor(10, 10, 24);

            // An 8-bit indexed file still reads with result 0, and ByteSize reports its depth;
            // plain text and a missing path both give -1 rather than an exception.
            Assert.Equal(0, color.Read(Path.Combine(folder, "8.bmp")));
            Assert.Equal(1, color.ByteSize);
            Assert.Equal(-1, color.Read(Path.Combine(folder, "text.bmp")));
            Assert.Equal(-1, color.Read(Path.Combine(folder, "missing.bmp")));
        }

        [Fact]
        public void ProjectionsFindADrawnDarkBarWhereItWasDrawn()
        {
            // The bar covers columns 40..44 and rows 10..39 of a 100x50 white image.
            ZalratoMemoryGray gray = Gray(100, 50, new Rectangle(40, 10, 5, 30));
            ZalratoHistgram hist = new ZalratoHistgram();

            // The rectangle's ends are inclusive, so columns 30..59 give 30 bins. Bin i counts the
            // dark pixels of column 30 + i, so bins 10..14 (columns 40..44) each hold the bar's 30
            // rows, while bins 9 and 15 hold nothing.
            hist.MakeProjectionCountX(gray, new ZalratoRect(30, 0, 59, 49), 128, 0, 0);
            Assert.Equal(30, hist.GetSize());
            Assert.Equal(0, hist.GetData(9));
            Assert.Equal(30, hist.GetData(10));
            Assert.Equal(30, hist.GetData(14));
            Assert.Equal(0, hist.GetData(15));

            // A rectangle reaching past the image keeps its indexes; outside pixels add nothing.
            hist.MakeProjectionCountY(gray, new ZalratoRect(40, -10, 44, 59), 128, 0, 0);
            // Rows -10..59 give 70 bins indexed from row -10, so bin 20 is row 10, the bar's top,
            // where its 5 columns count. Bin 50 is row 40, just below the bar.
            Assert.Equal(70, hist.GetSize());
            Assert.Equal(0, hist.GetData(19));
            Assert.Equal(5, hist.GetData(20));
            Assert.Equal(0, hist.GetData(50));

            // Column 40 over rows 0..9 lies above the bar, so its sum is 10 white rows × 255 =
            // 2550.
            hist.MakeProjectionSumX(gray, new ZalratoRect(0, 0, 99, 9), 255, 0, 0);
            Assert.Equal(2550, hist.GetData(40));

            // Level 0 holds the bar's 5 × 30 = 150 pixels, and level 255 holds the other 5000 −
            // 150 = 4850.
            hist.MakeHistGram(gray, gray.GetRect(), 0, 255, 0);
            Assert.Equal(150, hist.GetData(0));
            Assert.Equal(4850, hist.GetData(255));
        }

        [Fact]
        public void AxisConverterMapsTheCornersOfOneRectangleOntoTheOther()
        {
            ZalratoAxisConverter cnv = new ZalratoAxisConverter();
            // Mapping 200x100 onto 50x25 at (10, 20) scales both axes by a quarter. (200, 100)
            // goes to (10 + 50, 20 + 25), and the centre (100, 50) goes to (35, 32.5), which lands
            // on 32.
            cnv.SetRectSrc(new Rectangle(0, 0, 200, 100));
            cnv.SetRectDst(new Rectangle(10, 20, 50, 25));
            Assert.Equal(new Point(10, 20), cnv.Go(new Point(0, 0)));
            Assert.Equal(new Point(60, 45), cnv.Go(new Point(200, 100)));
            Assert.Equal(new Point(35, 32), cnv.Go(new Point(100, 50)));

            // The mapped rectangle ends at (60, 45) inclusive, so GetRectangle gives width 60 − 10
            // + 1 = 51 and height 45 − 20 + 1 = 26.
            ZalratoRect rect = cnv.Go(new ZalratoRect(0, 0, 200, 100));
            Assert.Equal(new Rectangle(10, 20, 51, 26), rect.GetRectangle());
        }

        [Fact]
        public void LabellingFindsEachDarkBlobWithItsSizeAndCentre()
        {
            ZalratoMemoryGray gray = Gray(60, 40, new Rectangle(5, 5, 10, 8));
            Assert.Equal(0, Pixel(gray, 5, 5));
            ZalratoRegion region = new ZalratoRegion();
            // The blob is the 10 × 8 = 80 dark pixels. Halving its inclusive bounds 5..14 and
            // 5..12 gives 9.5 and 8.5, which drop to the asserted centre (9, 8).
            region.Create(gray, new ZalratoRect(0, 0, 60, 40), 0, 128);
            region.Labeling(false);

            Assert.Equal(1, region.GetProbCount());
            ZalratoProb prob = region.GetProbListPtr().GetAt(0);
            Assert.Equal(80, prob.GetPixCount());
            Assert.Equal(new Point(9, 8), prob.GetRect().CenterPoint());
        }

        [Fact]
        public void RotationTurnsTheImageAboutItsCentreAndMeasuringFindsTheEdge()
        {
            // A single dark pixel sits 10 right of the centre (50, 50). After the 90 degree turn
            // it is 10 below the centre, at (50, 60), and its old place is white: the turn is
            // clockwise in image coordinates, where y grows downwards.
            ZalratoMemoryGray src = Gray(101, 101, new Rectangle(60, 50, 1, 1));
            ZalratoMemoryGray dst = new ZalratoMemoryGray(1, 1);
            ZalratoTransformMemory.RotateAngle(src, dst, 90, 255);
            Assert.Equal(0, Pixel(dst, 50, 60));
            Assert.Equal(255, Pixel(dst, 60, 50));

            ZalratoMemoryGray edge = Gray(100, 10, new Rectangle(40, 0, 60, 10));
            ZalratoMeasureMemory measure = new ZalratoMeasureMemory();
            measure.SetThreshold(128);
            measure.SetSearchTarget_Dark();
            // With threshold 128, the first dark column in the band is 40, where the black area
            // starts.
            Assert.Equal(40, measure.SearchEdge(edge, new ZalratoRect(0, 0, 99, 9)));
        }

        [Fact]
        public void AGreyMemoryDrawsIntoItsRectangleAndTheByteVariantSavesAnIndexedImage()
        {
            ZalratoMemoryGray gray = Gray(4, 4, new Rectangle(0, 0, 4, 4));
            using (Bitmap bmp = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Graphics graphics = g;
                // The 4x4 black memory is stretched over the 20x20 target at (10, 10): (25, 25)
                // falls inside and turns black, while (2, 2) lies outside and stays white.
                gray.Draw(ref graphics, new Rectangle(10, 10, 20, 20));
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, 2).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(25, 25).ToArgb());
            }

            string folder = Temp.Folder();
            using (Bitmap bmp = new Bitmap(4, 3, PixelFormat.Format8bppIndexed))
            {
                bmp.Save(Path.Combine(folder, "8.bmp"), ImageFormat.Bmp);
            }
            ZalratoMemoryGrayByte bytes = new ZalratoMemoryGrayByte(4, 3);
            // ZalratoMemoryGrayByte is the variant that takes the 8-bit indexed file; both its
            // read and its save report 0.
            Assert.Equal(0, bytes.Read(Path.Combine(folder, "8.bmp")));
            Assert.Equal(0, bytes.Save(Path.Combine(folder, "saved.bmp")));
            Assert.True(File.Exists(Path.Combine(folder, "saved.bmp")));
        }

        [Fact]
        public void RectanglesConvertWithExclusiveEdgesAndCompareWithNull()
        {
            // The implicit conversion from Rectangle keeps width 3, and the cast back rebuilds the
            // same Rectangle; a live instance must not compare equal to null with null on the
            // left.
            ZalratoRect rect = new Rectangle(10, 20, 3, 4);
            Assert.Equal(3, rect.Width());
            Assert.Equal(new Rectangle(10, 20, 3, 4), (Rectangle)rect);
            Assert.False(null == rect);
            Assert.True(null != rect);
        }

        private static bool Inked(Bitmap bmp, int x, int y)
        {
            // A new Bitmap(w, h) is 32-bit ARGB and starts fully transparent, so any alpha above 0
            // means something was drawn there.
            return bmp.GetPixel(x, y).A != 0;
        }

        [Fact]
        public void TheDcDrawsEachShapeInsideItsRectangle()
        {
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Graphics graphics = g;
                ZalratoDC dc = new ZalratoDC(ref graphics);
                // The check box is the square at the left of its rectangle.
                dc.CheckBox(new Rectangle(20, 20, 100, 20), "", true, 8, Color.Black, Color.White);
                // Both points lie in the 20x20 square at the left end of the 100x20 rectangle at
                // (20, 20).
                Assert.True(Inked(bmp, 22, 30));
                Assert.True(Inked(bmp, 30, 30));
                // A circle is filled with its fill colour.
                dc.Circle(new Rectangle(130, 20, 20, 20), Color.Black, Color.Red);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(140, 30).ToArgb());
                // Half circles fill the half of their rectangle's ellipse that they name.
                dc.FillHalfCircleGradiationX(new Rectangle(0, 60, 40, 40), Color.Blue, 0, 1);
                // With last argument 1, the left half is filled: (10, 80) is inked and (30, 70) is
                // not. With 0, the lower half is filled: (70, 90) is inked and (70, 70) is not.
                Assert.True(Inked(bmp, 10, 80));
                Assert.False(Inked(bmp, 30, 70));
                dc.FillHalfCircleGradiationX(new Rectangle(50, 60, 40, 40), Color.Blue, 0, 0);
                Assert.True(Inked(bmp, 70, 90));
                Assert.False(Inked(bmp, 70, 70));
                // The parallelogram's right edge runs from the top right corner.
                dc.Parallelogram(new Rectangle(100, 60, 40, 20), 0.25, Color.Black, 1);
                Assert.True(Inked(bmp, 135, 70));
                // A pie whose centre is three times its radius is drawn too.
                dc.FillPie(new Point(30, 150), 10, 0, 360, Color.Red);
                // The sweep runs the full 0..360 degrees, so the centre pixel itself is red.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(30, 150).ToArgb());
                // Vertical text stays inside its rectangle.
                dc.DrawText(new Rectangle(150, 120, 30, 70), "III", 14, Color.Black, 0, true);
                // The scan starts at row 100, 20 rows above the text rectangle, so ink drawn above
                // it would pull inkTop below 120 and fail the range. inkBottom ends on the last
                // inked row.
                int inkTop = int.MaxValue, inkBottom = 0;
                for (int y = 100; y < 200; y++)
                    for (int x = 150; x < 180; x++)
                        if (Inked(bmp, x, y)) { inkTop = System.Math.Min(inkTop, y); inkBottom = y; }
                Assert.InRange(inkTop, 120, 155);
                Assert.InRange(inkBottom, 155, 190);
            }

            // Paint fills the seed's area of the screen and draws it to the surface.
            using (Bitmap bmp = new Bitmap(30, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Graphics graphics = g;
                // The white bitmap is one area, so a fill seeded at (5, 5) reaches that pixel.
                new ZalratoDC(ref graphics).Paint(new Rectangle(0, 0, 30, 30), 5, 5, Color.Red);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
            }

            Rectangle mag = new Rectangle(10, 20, 30, 40);
            Point pos = new Point(5, 7);
            // graphicsNone is a static field that is never assigned, so the ref holds null. The
            // asserts show that Mag multiplies each coordinate and size by 2: (10, 20, 30, 40)
            // becomes (20, 40, 60, 80) and (5, 7) becomes (10, 14).
            ZalratoDC scale = new ZalratoDC(ref graphicsNone);
            scale.Mag(ref mag, 2);
            scale.Mag(ref pos, 2);
            Assert.Equal(new Rectangle(20, 40, 60, 80), mag);
            Assert.Equal(new Point(10, 14), pos);
        }

        private static Graphics graphicsNone;

        [Fact]
        public void MeasuringReportsAMissingEdgeAndNoCentroidForBlackInTheBand()
        {
            // Rectangle.Empty leaves the band white, so no dark edge exists in either direction
            // and SearchEdge returns -1.
            ZalratoMemoryGray white = Gray(100, 10, Rectangle.Empty);
            ZalratoMeasureMemory measure = new ZalratoMeasureMemory();
            measure.SetThreshold(128);
            measure.SetSearchTarget_Dark();
            measure.SetSearchDirection_EndStart();
            Assert.Equal(-1, measure.SearchEdge(white, new ZalratoRect(0, 0, 99, 9)));

            ZalratoMemoryGray black = Gray(10, 10, new Rectangle(0, 0, 10, 10));
            // Even with every pixel black, the centre must have a real x rather than NaN.
            ZalratoPointD centre = measure.SearchGravityGrayXY(black, new ZalratoRect(0, 0, 9, 9), 10, 0);
            Assert.False(double.IsNaN(centre.x));
        }

        private static unsafe void SetPixels(ZalratoMemory mem, params byte[] bytes)
        {
            mem.LockMemory();
            byte* p = mem.GetMemoryPtr(0, 0);
            foreach (byte b in bytes) *p++ = b;
            mem.UnlockMemory();
        }

        private static unsafe byte[] Bytes(ZalratoMemory mem, int count)
        {
            mem.LockMemory();
            byte* p = mem.GetMemoryPtr(0, 0);
            byte[] bytes = new byte[count];
            for (int i = 0; i < count; i++) bytes[i] = p[i];
            mem.UnlockMemory();
            return bytes;
        }

        [Fact]
        public void MemoriesClampRectanglesSumSlidingWindowsAndMixColourMemoriesOfOtherDepths()
        {
            ZalratoMemoryGray gray = Gray(10, 10, Rectangle.Empty);
            // Columns -3..2 are clamped to 0..2, so the width of 6 loses the 3 columns left of the
            // image.
            Assert.Equal(new Rectangle(0, 2, 3, 4), gray.LimitRect(new Rectangle(-3, 2, 6, 4)));

            // Column 0 holds 255 and 0: the window over columns 0..2 slides to 1..3.
            ZalratoMemoryGray sums = Gray(4, 2, new Rectangle(0, 1, 1, 1));
            long total = 0, left = 0;
            sums.LockMemory();
            // Both Total calls run while the memory is locked. The call with true sums columns
            // 0..2 of both rows: 255 + 0 + 4 × 255 = 1275. The call with false moves the window
            // one column right and must end on columns 1..3, six white pixels, 6 × 255 = 1530.
            sums.Total(new ZalratoRect(0, 0, 3, 2), ref total, ref left, true);
            sums.Total(new ZalratoRect(1, 0, 4, 2), ref total, ref left, false);
            sums.UnlockMemory();
            Assert.Equal(6 * 255, total);

            // A 24-bit image mixed with a 32-bit one keeps each pixel's channels together.
            ZalratoMemoryColor plus = new ZalratoMemoryColor(2, 1, 32);
            // The 32-bit source stores four bytes per pixel, with 255 as each fourth byte. For 40,
            // 50, 60 to reach the second pixel of a 24-bit result, that fourth byte has to be
            // skipped, not copied.
            SetPixels(plus, 10, 20, 30, 255, 40, 50, 60, 255);
            ZalratoMemoryColor product = new ZalratoMemoryColor(2, 1, 24);
            SetPixels(product, 255, 255, 255, 255, 255, 255);
            // Jyozan onto an all-255 24-bit memory leaves exactly the source's colour bytes.
            product.Jyozan(plus, Color.Black);
            Assert.Equal(new byte[] { 10, 20, 30, 40, 50, 60 }, Bytes(product, 6));
            ZalratoMemoryColor overlay = new ZalratoMemoryColor(2, 1, 24);
            // OverLay into a freshly made 24-bit memory yields the same six bytes.
            overlay.OverLay(plus, Color.Black);
            Assert.Equal(new byte[] { 10, 20, 30, 40, 50, 60 }, Bytes(overlay, 6));
        }

        [Fact]
        public void TransformsScaleEveryRowAndRotateIntoASeparateOutput()
        {
            ZalratoMemoryGray white = Gray(16, 16, Rectangle.Empty);
            ZalratoMemoryGray scaled = new ZalratoMemoryGray(1, 1);
            // Mag with 100 keeps 16 rows, and the white at (5, 15) shows that the last row was
            // written too.
            ZalratoTransformMemory.Mag(white, scaled, 100);
            Assert.Equal(16, scaled.GetSizeY());
            Assert.Equal(255, Pixel(scaled, 5, 15));

            ZalratoMemory src = Gray(6, 4, new Rectangle(0, 0, 1, 1));
            ZalratoMemory dst = new ZalratoMemoryGray(1, 1);
            // dst starts at 1x1 and src is passed by ref. Afterwards src keeps its dark (0, 0),
            // while dst holds the turned copy, with the dark pixel at (4, 2) and white at (0, 0).
            ZalratoTransformMemory.Rotate180(ref src, ref dst, src.GetRect());
            Assert.Equal(0, Pixel(dst, 4, 2));
            Assert.Equal(255, Pixel(dst, 0, 0));
            Assert.Equal(0, Pixel(src, 0, 0));

            ZalratoMemory turned = new ZalratoMemoryGray(1, 1);
            // A 90 degree turn swaps the size to 4x6 and maps (x, y) to (height − 1 − y, x), so
            // (0, 0) of the 4-row source goes to (3, 0).
            ZalratoTransformMemory.Rotate(ref src, ref turned, ZalratoTransformMemory.enumRotateMode.en90deg);
            Assert.Equal(new Size(4, 6), new Size(turned.GetSizeX(), turned.GetSizeY()));
            Assert.Equal(0, Pixel(turned, 3, 0));
            Assert.Equal(new Size(6, 4), new Size(src.GetSizeX(), src.GetSizeY()));
        }

        /// <summary>The runs of a region's row as "xs..xe".</summary>
        private static string[] Runs(ZalratoRegion region, int y)
        {
            // Each run is given as its start and end column, both inclusive; a row with no runs
            // yields an empty array.
            ZalratoRegionSegmentList list = region.GetListPtr(y);
            string[] runs = new string[list.GetCount()];
            for (int i = 0; i < runs.Length; i++) runs[i] = list.GetAt(i).GetXs() + ".." + list.GetAt(i).GetXe();
            return runs;
        }

        [Fact]
        public void RegionsExpandAndMergeRunsShrinkVerticallyAndFindAMatch()
        {
            // Runs 8..10 on row 4 and 12..14 on row 5 grow by one and spread to the rows beside them.
            ZalratoMemoryGray runs = Gray(20, 10, new Rectangle(8, 4, 3, 1));
            runs.LockMemory();
            unsafe { for (int x = 12; x <= 14; x++) *runs.GetMemoryPtr(x, 5) = 0; }
            runs.UnlockMemory();
            ZalratoRegion region = new ZalratoRegion();
            region.Create(runs, new ZalratoRect(0, 0, 20, 10), 0, 128);
            // Expand(1) widens each run by one column on both sides and copies it to the rows
            // above and below. 8..10 on row 4 gives 7..11 on rows 3..5, and 12..14 on row 5 gives
            // 11..15 on rows 4..6. On rows 4 and 5 the overlapping runs merge into 7..15, and row
            // 7 stays empty.
            region.Expand(1);
            Assert.Equal(new[] { "7..11" }, Runs(region, 3));
            Assert.Equal(new[] { "7..15" }, Runs(region, 4));
            Assert.Equal(new[] { "7..15" }, Runs(region, 5));
            Assert.Equal(new[] { "11..15" }, Runs(region, 6));
            Assert.Empty(Runs(region, 7));

            ZalratoRegion block = new ZalratoRegion();
            block.Create(Gray(20, 10, new Rectangle(5, 2, 6, 5)), new ZalratoRect(0, 0, 20, 10), 0, 128);
            // The block covers rows 2..6 and columns 5..10. ShrinkVer(1) drops its top and bottom
            // rows, so rows 2 and 6 are empty while row 4 keeps 5..10.
            block.ShrinkVer(1);
            Assert.Empty(Runs(block, 2));
            Assert.Equal(new[] { "5..10" }, Runs(block, 4));
            Assert.Empty(Runs(block, 6));

            // A base of a wide top and a narrow bottom, found at (20, 10) in a larger image.
            ZalratoMemoryGray shape = Gray(60, 40, new Rectangle(20, 10, 10, 4));
            // A 4x4 block is added under the left end of the 10x4 top at (20, 10); the pattern
            // repeats that shape at (0, 0) in a 12x8 image.
            shape.LockMemory();
            unsafe { for (int y = 14; y < 18; y++) for (int x = 20; x < 24; x++) *shape.GetMemoryPtr(x, y) = 0; }
            shape.UnlockMemory();
            ZalratoMemoryGray baseShape = Gray(12, 8, new Rectangle(0, 0, 10, 4));
            baseShape.LockMemory();
            unsafe { for (int y = 4; y < 8; y++) for (int x = 0; x < 4; x++) *baseShape.GetMemoryPtr(x, y) = 0; }
            baseShape.UnlockMemory();
            ZalratoRegion image = new ZalratoRegion();
            image.Create(shape, new ZalratoRect(0, 0, 60, 40), 0, 128);
            ZalratoRegion pattern = new ZalratoRegion();
            pattern.Create(baseShape, new ZalratoRect(0, 0, 12, 8), 0, 128);
            Point found = Point.Empty;
            // The expected (26, 14) equals the shape's corner (20, 10) plus (6, 4), which is half
            // of the pattern's 12x8 size.
            image.SearchMatch(pattern, 0, ref found);
            Assert.Equal(new Point(26, 14), found);
        }

        [Fact]
        public void BinaryTurnsAGreyMemoryBlackAndWhiteAndTheDcDraws()
        {
            ZalratoMemoryGray gray = Gray(10, 10, new Rectangle(0, 0, 5, 10));
            gray.LockMemory();
            unsafe { *gray.GetMemoryPtr(7, 7) = 100; *gray.GetMemoryPtr(8, 8) = 200; }
            gray.UnlockMemory();
            // With threshold 150 and true, 100 becomes 0 and 200 becomes 255, while the 0 pixels
            // of the dark half stay 0.
            new ZalratoMemoryFilterGray().Binary(gray, gray.GetRect(), 150, true);
            Assert.Equal(0, Pixel(gray, 7, 7));
            Assert.Equal(255, Pixel(gray, 8, 8));
            Assert.Equal(0, Pixel(gray, 0, 0));

            using (Bitmap bmp = new Bitmap(20, 20))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Graphics graphics = g;
                ZalratoDC dc = new ZalratoDC(ref graphics);
                dc.FillRect(new Rectangle(5, 5, 10, 10), Color.Red);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(10, 10).ToArgb());
                // A pixel outside the filled rectangle keeps the new bitmap's ARGB value of 0.
                Assert.Equal(0, bmp.GetPixel(1, 1).ToArgb());
            }
        }
    }
}
