/*
 * Holds the mark points and answers found for one part of a section; the constructor creates both
 * lists before calling Clear, so neither list is null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MarkSheetReader
{
	public class ResultPart
	{
		public ResultPart()
		{
			MarkPointList = new List<Point>();
			AnswerList	  = new List<ResultAnswer>();
			Clear();
		}
		public void Clear()
		{
			MarkPointList.Clear();
			AnswerList.Clear();
		}
		public List<ResultAnswer> AnswerList
		{
			get;
			set;
		}
		public List<Point> MarkPointList
		{
			get;
			set;
		}
		public void Sort()
		{
			MarkPointList.Sort(Compare);
		}

		/// <summary>
		/// Orders points by X only, left to right; Y is not compared.
		/// </summary>
		static int Compare(Point a, Point b)
		{
			if (a.X < b.X)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}
	}
}
