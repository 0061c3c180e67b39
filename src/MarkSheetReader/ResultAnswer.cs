/*
 * Holds the reading of one answer row: the positions checked, the pixel count and marked flag for
 * each position, and, for handwritten questions, a bounding box with its pixel count, the judge
 * value, the row count and an optional bitmap. Clear resets every value and disposes any bitmap
 * held.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MarkSheetReader
{
	public class ResultAnswer
	{
		public ResultAnswer()
		{
			PointList = new List<Point>();
			PixelList = new List<int>();
			MarkList = new List<bool>();
			Rect = new Rectangle();
			Bitmap = null;
			this.Clear();
		}

		public void Clear()
		{
			PointList.Clear();
			PixelList.Clear();
			MarkList.Clear();
			Rect = new Rectangle();
			this.WrittingPix = 0;
			if (Bitmap != null)
			{
				Bitmap.Dispose();
				Bitmap = null;
			}
			this.Writting = false;
			this.Judge = 0;
			this.RowCount = 0;
		}

		public List<Point> PointList { set; get; }
		public List<int> PixelList { set; get; }
		public List<bool> MarkList { set; get; }
		public Rectangle Rect { set; get; }
		public long WrittingPix { set; get; }
		public Bitmap Bitmap { set; get; }
		public bool Writting { set; get; }
		public int Judge { set; get; }
		public int RowCount { set; get; }

		/// <summary>
		/// Lists the 1-based positions of the marked choices joined by "|", so a MarkList of false,
		/// true, false, true gives "2|4". The result is empty when nothing is marked.
		/// </summary>
		public override string ToString()
		{
			string s = "";
			int n = 0;
			foreach (var val in MarkList)
			{
				if (val == true)
				{
					if (s.Length > 0)
					{
						s += "|" + (n + 1).ToString();
					}
					else
					{
						s += (n + 1).ToString();
					}
				}

				n++;
			}

			return s;
		}
	}
}
