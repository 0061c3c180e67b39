/*
 * Locates marks on a scanned answer sheet held in a ZalratoMemory image. SearchOrgPos and
 * SearchAngle work on the image given to the constructor: they find the edges of a dark band with
 * projection histograms and return 0 on success or -1 on failure. SearchGuideDots fills a Result
 * with the centres of guide dots along each section's right and bottom edges. CalcMarkPos must run
 * after it, because it projects those guide dots into a grid of answer positions and judges each
 * position as marked by counting dark pixels. Sizes in the setting are converted to pixels by
 * dividing by the paper size over the image size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JaldaLor;

namespace MarkSheetReader
{
	public class ImageProcessor
	{
		private ZalratoMemory _mem;
		private Setting _setting;

		public ImageProcessor(ZalratoMemory mem, Setting setting)
		{
			_mem = mem;
			_setting = setting;
		}

		/// <summary>
		/// Returns the rightmost column and bottommost row where a band at least half a mark wide
		/// keeps more than half a mark width of counted pixels, searched in the region starting a
		/// quarter of the way into the image. On failure orgPos stays (0,0).
		/// </summary>
		public int SearchOrgPos(out Point orgPos)
		{
            int result = 0;
            orgPos = new Point(0, 0);

            double paperX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperY = _setting.PaperSizeY[(int)_setting.PaperType];
            // Paper size per image unit; dividing a setting length by it gives pixels, e.g. paper
            // 210 over 2100 gives 0.1, so MarkWidth 2 becomes 20 pixels.
            double scaleX = paperX / _mem.GetSizeX();
            double scaleY = paperY / _mem.GetSizeY();

            int foundX = 0;
            int foundY = 0;
            byte threshold = (byte)_setting.Threshold;
            int markWidth = (int)(_setting.MarkWidth / scaleX);
            bool foundFlagX = false;
            bool foundFlagY = false;
            // Both limits are half the mark width in pixels: a histogram entry must exceed sizeY,
            // and the run of such entries must grow past sizeX.
            int sizeX = (int)(markWidth * 50.0 / 100.0);
            int sizeY = (int)(markWidth * 50.0 / 100.0);

            // X
            ZalratoHistgram histgramX = new ZalratoHistgram();
            ZalratoHistgram histgramY = new ZalratoHistgram();
            ZalratoRect rect = new ZalratoRect(_mem.Width / 4, _mem.Height / 4, _mem.Width - 4, _mem.Height - 4);
            histgramX.MakeProjectionCountX(_mem, rect, threshold, 0, 0);
            histgramY.MakeProjectionCountY(_mem, rect, threshold, 0, 0);
            int cnt = 0;
            // Scanning from the high end finds the band nearest the right edge first, and cnt
            // resets on any entry at or below the limit.
            for (int x = histgramX.GetSize() - 1; x >= 0; x--)
            {
                long dataX = histgramX.GetData(x);
                if (dataX > sizeY)
                {
                    cnt++;
                }
                else
                {
                    cnt = 0;
                }

                if (cnt > sizeX)
                {
                    // x is the lowest index of the run so far, so x + cnt is one past the run's
                    // high end; for a run covering indices 100 down to 90 (cnt 11) this gives 101,
                    // plus rect.left to turn it into image coordinates.
                    foundX = x + rect.left + cnt;
                    foundFlagX = true;
                    break;
                }
            }

            // Y
            cnt = 0;
            for (int y = histgramY.GetSize() - 1; y >= 0; y--)
            {
                long dataY = histgramY.GetData(y);
                if (dataY > sizeY)
                {
                    cnt++;
                }
                else
                {
                    cnt = 0;
                }

                if (cnt > sizeX)
                {
                    foundY = y + rect.top + cnt;
                    foundFlagY = true;
                    break;
                }
            }

            if (foundFlagX == true && foundFlagY == true)
            {
                orgPos = new Point(foundX, foundY);
            }
            else
            {
                result = -1;
            }
            
            return result;
		}

        /// <summary>
        /// Estimates the sheet's rotation in degrees from the right edge of the mark band in the
        /// top-right and bottom-right quarters of the image, using the same run test as
        /// SearchOrgPos. Returns -1, with angle left at 0, if either edge is missing.
        /// </summary>
        public int SearchAngle(out double angle)
        {
            angle = 0;

            double paperX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperY = _setting.PaperSizeY[(int)_setting.PaperType];
            double scaleX = paperX / _mem.GetSizeX();
            double scaleY = paperY / _mem.GetSizeY();

            byte threshold = (byte)_setting.Threshold;
            int markWidth = (int)(_setting.MarkWidth / scaleX);
            int sizeX = (int)(markWidth * 50.0 / 100.0);

            // 右上
            bool foundFlag1 = false;
            Point p1 = new Point(0, 0);
            {
                int foundCount = 0;
                int sizeY = (int)(markWidth * 50.0 / 100.0);
                ZalratoHistgram histgramX = new ZalratoHistgram();
                ZalratoRect rect = new ZalratoRect(_mem.Width * 3 / 4, 0, _mem.Width - 4, _mem.Height / 4);
                histgramX.MakeProjectionCountX(_mem, rect, threshold, 0, 0);
                int cnt = 0;
                for (int x = histgramX.GetSize() - 1; x >= 0; x--)
                {
                    long dataX = histgramX.GetData(x);
                    if (dataX > sizeY)
                    {
                        cnt++;
                    }
                    else
                    {
                        cnt = 0;
                    }

                    if (cnt > sizeX)
                    {
                        foundCount = x + rect.left + cnt;
                        foundFlag1 = true;
                        break;
                    }
                }

                p1.X = foundCount;
                // Only X is measured here; Y is taken as the vertical centre of the search strip.
                p1.Y = rect.CenterPoint().Y;
            }
            
            
            // 右下
            bool foundFlag2 = false;
            Point p2 = new Point(0, 0);
            {
                int foundCount = 0;
                int sizeY = (int)(markWidth * 50.0 / 100.0);
                ZalratoHistgram histgramX = new ZalratoHistgram();
                // The bottom strip stops 2 pixels short of the image height, while the right side
                // keeps the 4-pixel margin used elsewhere.
                ZalratoRect rect = new ZalratoRect(_mem.Width * 3 / 4, _mem.Height * 3 / 4, _mem.Width - 4, _mem.Height - 2);
                histgramX.MakeProjectionCountX(_mem, rect, threshold, 0, 0);
                int cnt = 0;
                for (int x = histgramX.GetSize() - 1; x >= 0; x--)
                {
                    long dataX = histgramX.GetData(x);
                    if (dataX > sizeY)
                    {
                        cnt++;
                    }
                    else
                    {
                        cnt = 0;
                    }

                    if (cnt > sizeX)
                    {
                        foundCount = x + rect.left + cnt;
                        foundFlag2 = true;
                        break;
                    }
                }

                p2.X = foundCount;
                p2.Y = rect.CenterPoint().Y;
            }

            if (foundFlag1 == false || foundFlag2 == false)
            {
                return -1;
            }

            Console.WriteLine("{0},{1},{2},{3}", p1.X, p1.Y, p2.X, p2.Y);
            // Atan2 takes the horizontal drift over the vertical distance. For p1 (1000,100) and
            // p2 (1010,1100) this is atan2(-10, 1000), about -0.57 degrees, so the result is
            // negative when the lower edge lies further right.
            double angleRad = Math.Atan2(p1.X - p2.X, p2.Y - p1.Y);
            angle = angleRad * 180 / Math.PI;
            return 0;
        }

        /// <summary>
        /// Rebuilds result from the section list, then stores the centre of each dot-sized blob.
        /// Blobs found along a section's right edge go to ResultSection.MarkPointList, and blobs
        /// found below each part go to that part's MarkPointList, which is then sorted. The offsets
        /// shift the configured rectangles into the image, and every search area is clipped to the
        /// image bounds. The method always returns 0.
        /// </summary>
        public int SearchGuideDots(ZalratoMemory memMono, int offsetX, int offsetY, ref Result result)
        {
            result.Clear();
            result.Create(_setting.SectionList);

            double paperX = _setting.PaperSizeX[(int)_setting.PaperType];
            double paperY = _setting.PaperSizeY[(int)_setting.PaperType];
            double scaleX = paperX / memMono.GetSizeX();
            double scaleY = paperY / memMono.GetSizeY();

            byte threshold = (byte)_setting.Threshold;
            int markWidth = (int)(_setting.MarkWidth / scaleX);
            int markHeight = (int)(_setting.MarkHeight / scaleY);
            // The halves use integer division before the ellipse area. For example, width 21 and
            // height 15 give halves 10 and 7, an area of about 219.9, and judgeArea 131 at 60
            // percent.
            double circleArea = Math.PI * (markWidth / 2) * (markHeight / 2);
            int judgeArea = (int)(circleArea * 60.0 / 100.0);
            ZalratoRegion region = new ZalratoRegion();
            Rectangle rectMemory = memMono.GetRect();

            for (int i = 0; i < _setting.SectionList.Count; i++)
            {
                Section section = _setting.SectionList[i];
                ResultSection resultSection = result.SectionList[i];
                Rectangle sectionRect = section.Rect;

                List<int> listX = new List<int>();
                for (int j = 0; j < section.PartRectList.Count; j++)
                {
                    Rectangle partRect = section.PartRectList[j];
                    ResultPart resultPart = resultSection.PartList[j];

                    // TopからBottomを検索
                    if (j == 0)
                    {
                        // The right-edge strip is searched only with the first part, spanning its
                        // rows. It is one mark wide at the section's right side and is widened by
                        // half a mark width on every side to allow for drift.
                        Rectangle rectR = new Rectangle(sectionRect.Right - markWidth, partRect.Top, markWidth, partRect.Height);
                        rectR.Inflate(markWidth / 2, markWidth / 2);
                        rectR.Offset(offsetX, offsetY);
                        rectR.Intersect(rectMemory);
                        region.Create(memMono, rectR, 0, threshold);
                        region.DrawMemory(memMono, 50);
                        region.Labeling(false);

                        ZalratoProbList probListR = region.GetProbListPtr();
                        for (int cntR = 0; cntR < region.GetProbCount(); cntR++)
                        {
                            ZalratoProb probR = probListR.GetAt(cntR);
                            listX.Add(probR.GetRect().CenterPoint().Y);

                            long pixCount = probR.GetPixCount();
                            int width = probR.GetRect().Width();
                            int height = probR.GetRect().Height();
                            Point p = probR.GetRect().CenterPoint();
                            // A blob counts as a guide dot only if it holds more pixels than
                            // judgeArea and is narrower and shorter than 1.5 mark sizes (integer
                            // math: width 21 gives a limit of 31). This rejects specks and long
                            // lines.
                            if (pixCount > judgeArea && width < markWidth * 15 / 10 && height < markHeight * 15 / 10)
                            {
                                resultSection.MarkPointList.Add(p);
                            }
                        }
                    }
                    

                    // LeftからRightを検索
                    List<int> listY = new List<int>();
                    // The bottom strip lies under this part's columns, is one mark high at the
                    // section's bottom, and is widened by a full mark width on all sides.
                    Rectangle rectB = new Rectangle(partRect.X, sectionRect.Bottom - markHeight, partRect.Width, markHeight);
                    rectB.Inflate(markWidth, markWidth);
                    rectB.Offset(offsetX, offsetY);
                    rectB.Intersect(rectMemory);
                    region.Create(memMono, rectB, 0, threshold);
                    region.Labeling(false);

                    ZalratoProbList probListB = region.GetProbListPtr();
                    for (int cntB = 0; cntB < region.GetProbCount(); cntB++)
                    {
                        ZalratoProb prob = probListB.GetAt(cntB);
                        long pixCount = prob.GetPixCount();
                        int width = prob.GetRect().Width();
                        int height = prob.GetRect().Height();
                        Point p = prob.GetRect().CenterPoint();
                        if (pixCount > judgeArea && width < markWidth * 15 / 10 && height < markHeight * 15 / 10)
                        {
                            resultPart.MarkPointList.Add(p);
                        }
                        listY.Add(prob.GetRect().CenterPoint().X);
                    }

                    resultPart.Sort();
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds one ResultAnswer per row of every part. Each position comes from combining a row
        /// dot in the section with a column dot in the part, and it counts as marked when its dark
        /// pixels exceed the judge area scaled by JudgeRate. queIndex numbers the questions across
        /// all sections, part by part and row by row, so the section and part order fixes which
        /// question each row belongs to. The method requires non-empty dot lists in every section
        /// and in each section's last part.
        /// </summary>
        public void CalcMarkPos(ZalratoMemory mem, int mark_width, int mark_height, ref Result result)
		{
			var systemData = GlobalObject.Instance.SystemData;

			byte threshold = (byte)_setting.Threshold;
			// Truncation happens before the rate is applied: a 20 by 20 mark gives (int)314.16 =
			// 314, and a rate of 50 gives 157.
			int judgeArea = (int)(Math.PI * (mark_width / 2) * (mark_height / 2)) * systemData.JudgeRate.GetValue() / 100;
			int queIndex = 0;
			int queIndex2 = 0;

			for (int i = 0; i < result.SectionList.Count; i++)
			{
				ResultSection resultSection = result.SectionList[i];
				int markPointXCount = resultSection.MarkPointList.Count;
				ResultPart resultPartLast = resultSection.PartList[resultSection.PartList.Count - 1];
				// markPointY, the Y of the last dot in the section's last part, is the reference
				// row against which each column dot's vertical offset is measured.
				int markPointY = resultPartLast.MarkPointList[resultPartLast.MarkPointList.Count - 1].Y;
				for (int j = 0; j < resultSection.PartList.Count; j++)
				{
					ResultPart resultPart = resultSection.PartList[j];
					resultPart.AnswerList.Clear();
					for (int x = 0; x < markPointXCount; x++)
					{
						int curQueIndex = 0;
						// For handwritten questions, curQueIndex indexes QuestionList. Those
						// answers are still measured at every position but get Judge 0 and the
						// question's RowCount.
						bool writtingQuestion = _setting.IsWrittingQuestion(queIndex, out curQueIndex);
						ResultAnswer resultAnswer = new ResultAnswer();
						if (writtingQuestion == true)
						{
							Question question = _setting.QuestionList[curQueIndex];
							resultAnswer.Writting = true;
							resultAnswer.Judge = 0;
							resultAnswer.RowCount = question.RowCount;
						}

						Point p = new Point();
						// diffX shifts the column positions by how far this row dot sits from the
						// last row dot, which follows any skew between rows. For row dot
						// (1000,300), last row dot (1004,900), column dot (200,950) and markPointY
						// 952, diffX is -4, diffY is -2, and the point is (196,298).
						int diffX = resultSection.MarkPointList[x].X - resultSection.MarkPointList[markPointXCount - 1].X;
						for (int y = 0; y < resultPart.MarkPointList.Count; y++)
						{
							int diffY = resultPart.MarkPointList[y].Y - markPointY;
							p.X = resultPart.MarkPointList[y].X + diffX;
							p.Y = resultSection.MarkPointList[x].Y + diffY;
							resultAnswer.PointList.Add(p);
							Rectangle rect = new Rectangle(p.X, p.Y, 0, 0);
							rect.Inflate(mark_width / 2, mark_height / 2);

							ZalratoMeasureMemory memMeasure = new ZalratoMeasureMemory();
							long pix = memMeasure.Count(mem, rect, 0, threshold);
							resultAnswer.PixelList.Add((int)pix);

							// Marked means strictly more dark pixels than judgeArea inside a
							// mark-sized box centred on the point.
							bool mark = pix > judgeArea;
							resultAnswer.MarkList.Add(mark);
						}

						resultPart.AnswerList.Add(resultAnswer);
						queIndex++;
					}

					// The second pass replays the same question numbering with queIndex2. For each
					// handwritten question it builds one box from the first point of its first row
					// to the last point of its last row, padded by rangeX, and stores the dark
					// pixel count on the first row's answer. It requires x + rowCount - 1 to stay
					// within AnswerList.
					for (int x = 0; x < markPointXCount; x++)
					{
						int curQueIndex = 0;
						if (_setting.IsWrittingQuestion(queIndex2, out curQueIndex) == true)
						{
							Question question = _setting.QuestionList[curQueIndex];
							int rowCount = question.RowCount;
							ResultAnswer resultAnswerFirst = resultPart.AnswerList[x];
							ResultAnswer resultAnswerLast = resultPart.AnswerList[x + rowCount - 1];

							int rangeX = 20;// ※余裕が少ない。
							int left = resultAnswerFirst.PointList[0].X - rangeX;
							int right = resultAnswerFirst.PointList[resultAnswerFirst.PointList.Count - 1].X + rangeX;
							int top = resultAnswerFirst.PointList[0].Y - rangeX;
							int bottom = resultAnswerLast.PointList[resultAnswerLast.PointList.Count - 1].Y + rangeX;
							resultAnswerFirst.Rect = new Rectangle(left, top, right - left, bottom - top);
							ZalratoMeasureMemory memMeasure = new ZalratoMeasureMemory();
							resultAnswerFirst.WrittingPix = memMeasure.Count(mem, resultAnswerFirst.Rect, 0, threshold);
						}

						queIndex2++;
					}
				}
			}
		}
    }
}
