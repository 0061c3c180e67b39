/*
 * Holds one section's mark points and its list of part results, which Result.Create fills with one
 * ResultPart per part.
 */
using System.Collections.Generic;
using System.Drawing;

namespace MarkSheetReader
{
	public class ResultSection
	{
		public ResultSection()
		{
			MarkPointList	= new List<Point>();
			PartList		= new List<ResultPart>();
			Clear();
		}
		public void Clear()
		{
			MarkPointList.Clear();
			PartList.Clear();
		}
		public List<ResultPart> PartList
		{
			get;
			set;
		}
		public List<Point> MarkPointList
		{
			get;
			set;
		}
	}
}
