/*
 * Holds one recipe as saved to setting.xml: the section layout, the question list, grid and mark
 * sizes in millimetres, the mark threshold, paper type, origin point and output options. Clear
 * sets the defaults and the constructor runs it, so a new Setting starts as A4 with the values
 * listed there.
 */
using System;
using System.Collections.Generic;
using JaldaLor;
using System.Drawing;
using System.Xml.Serialization;

namespace MarkSheetReader
{
	public class Setting
	{
		public enum enumRegion
		{
			Side = 0,
			Title,
			Question1,
			Question2,
			Question3,
		};
		public enum enumOutputMode
		{
			String = 0,
			Number,
		};


		public const int MaxSection = Section.MaxArea;
		/// <summary>
		/// Counts the enumRegion values: 4 - 0 + 1 = 5, one for each name in radNameArray.
		/// </summary>
		public const int MaxRegion	= Setting.enumRegion.Question3 - Setting.enumRegion.Side+1;

		static public string[] radNameArray = new string[] { "裏表", "個人情報", "問題1","問題2","問題3"  };

		public string Name
		{
			get;
			set;
		}
		
		List<Section> _sectionList = new List<Section>();

		public List<Section> SectionList
		{
			get { return _sectionList; }
			set { _sectionList = value; }
		}

		List<Question> _questionList = new List<Question>();

		public List<Question> QuestionList
		{
			get { return _questionList; }
			set { _questionList = value; }
		}


		/// <summary>
		/// Maps an answer index to a question by index = Number - QuestionFirstNumber +
		/// IdentityColumnNum; with the defaults 1 and 4, question 1 is answer index 4. qNo is the
		/// position in the list, and the first match wins. When nothing matches, qNo is -1 and the
		/// method returns false.
		/// </summary>
		public bool IsWrittingQuestion(int ansindex, out int qNo)
		{
			bool bRet = false;
			qNo = -1;

			int cnt = 0;
			foreach (Question q in _questionList)
			{
				if (q.Number - QuestionFirstNumber + IdentityColumnNum == ansindex)
				{
					bRet = true;
					qNo = cnt;
					break;
				}
				cnt++;
			}
			
			return bRet;
		}	


		public int EdgePix
		{												   
			get;set;
		}
		
		
		
		/// <summary>
		/// マス目の横幅 [単位mm]
		/// </summary>
		public double GapX
		{
			get;set;
		}
		/// <summary>
		/// マス目の高さ [単位mm]
		/// </summary>
		public double GapY
		{
			get;set;
		}
		/// <summary>
		/// 判定ﾏｰｸ幅 [単位mm]
		/// </summary>
		public double MarkWidth
		{
			get;set;
		}
		/// <summary>
		/// 判定ﾏｰｸ高さ [単位mm]
		/// </summary>
		public double MarkHeight
		{
			get;set;
		}
		/// <summary>
		/// 判定ﾏｰｸ敷居値
		/// </summary>
		public int Threshold
		{
			get;set;
		}
		
		
		
		public enum enPaperType
		{
			A4,
			A5,
			B4,
			B5,
		}
		/// <summary>
		/// Paper widths and heights in millimetres, indexed by enPaperType, so A4 is 210 × 297.
		/// XmlIgnore keeps them out of the saved file, and their order must follow the enum.
		/// </summary>
		[XmlIgnore]
		public int[] PaperSizeX = new int[] { 210,148,257,182};
		[XmlIgnore]
		public int[] PaperSizeY = new int[] { 297,210,364,257};

		public enPaperType PaperType
		{
			get;set;
		}

		
		public Point OrgPoint
		{
			get;
			set;
		}

		public int WrittingOutputMode
		{
			get;
			set;
		}
		public bool IsWrittingOutputMode_String
		{
			get { return WrittingOutputMode == (int)enumOutputMode.String; }

		}
		public double ColumnHeight { get; set; }

		public int IdentityColumnNum { get; set; }

		public int QuestionFirstNumber { get; set; }


		public double SepalateMarkSize { get; set; }

		
		

		public Setting()
		{
			OrgPoint = new Point();
			Clear();
		}
		public void Clear()
		{
			_sectionList.Clear();
			_questionList.Clear();

			EdgePix		= 2;
			GapX		= 5;
			GapY		= 6;
			MarkWidth	= 3;
			MarkHeight	= 4;
			Threshold	= 220;
			PaperType	= enPaperType.A4;
			OrgPoint	= new Point(0,0);
			WrittingOutputMode = (int)enumOutputMode.String;
			ColumnHeight = 10;
			IdentityColumnNum = 4;
			QuestionFirstNumber = 1;
			SepalateMarkSize = 3;
		}
		public void ClearSection()
		{
			_sectionList.Clear();
		}
		public void ClearQuestion()
		{
			_questionList.Clear();
		}

	}

}
