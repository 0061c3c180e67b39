/*
 * Holds the reading of one scanned sheet as sections of parts of answers, together with the sheet
 * image, origin offset, file name and a failure flag, and turns it into one output row. Create
 * must run first so that the section and part lists exist. ToString and ToStringArray walk every
 * answer in section, part and answer order and ask Setting which answer indexes are written
 * questions. ResultList collects the Result of each image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaLor;

namespace MarkSheetReader
{
	public class Result
	{
		public bool Fail
		{
			get;
			set;
		}
		/// <summary>
		/// Starts as a 10×10 gray image; ProcSearch in ThreadScoring replaces it with a copy of the
		/// rotated sheet.
		/// </summary>
		public ZalratoMemoryGray Memory { get; set; }

		/// <summary>
		/// Indexed by ResultAnswer.Judge for written answers in string mode, so Judge must lie
		/// between 0 and 4.
		/// </summary>
		string[] WrittingStringArray = new string[]{ "〇","△1","△2","△3","×" };
		

		
		public Result()
		{
			Memory	= new ZalratoMemoryGray(10, 10);
			SectionList = new List<ResultSection>();
			Clear();
		}
		/// <summary>
		/// Builds sec sections, each with the same number of parts; for example, Create(2,3) gives
		/// 6 empty parts.
		/// </summary>
		public void Create(int sec,int part)
		{
			Clear();

			for (int ii = 0; ii < sec; ii++)
			{
				ResultSection sec2 = new ResultSection();

				for (int jj = 0; jj < part; jj++)
				{
					sec2.PartList.Add(new ResultPart());
				}
				SectionList.Add(sec2);
			}
		}
		
		/// <summary>
		/// Builds one section per Section and one part per rectangle in its PartRectList, so the
		/// result follows the recipe's layout.
		/// </summary>
		public void Create(List<Section> sectionList)
		{
			Clear();

			for(int ii=0;ii<sectionList.Count;ii++)
			{
				ResultSection sec = new ResultSection();

				for (int jj = 0; jj < sectionList[ii].PartRectList.Count; jj++)
				{
					sec.PartList.Add(new ResultPart());
				}
				SectionList.Add(sec);
			}
		}

		/// <summary>
		/// Counts answers from zero across all sections and parts in order and returns the one at
		/// number, or null when number is negative or past the last answer.
		/// </summary>
		public ResultAnswer getAnswer(int number)
		{
			ResultAnswer answer = null;

			int cnt = 0;
			for (int ii = 0; ii < SectionList.Count; ii++)
			{
				ResultSection section = SectionList[ii];
				for (int jj = 0; jj < section.PartList.Count; jj++)
				{
					ResultPart part = SectionList[ii].PartList[jj];
					for (int kk = 0; kk < part.AnswerList.Count; kk++)
					{
						if (cnt == number)
						{
							answer = part.AnswerList[kk];
							return answer;
						}
						cnt++;
					}
				}
			}
			return answer;
		}

		public void Clear()
		{
			OffsetX = 0;
			OffsetY = 0;
			Name	= "";
			SectionList.Clear();
			Fail	= false;
		}

		public List<ResultSection> SectionList
		{
			get;
			set;
		}
	


		public int OffsetX
		{
			get;
			set;
		}

		public int OffsetY
		{
			get;
			set;
		}
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// 1行出力
		/// </summary>
		/// <returns></returns>
		public string ToString(Setting setting)
		{
			string strData = "";

			
			int ansCnt = 0;
			for (int sec = 0; sec < SectionList.Count; sec++)
			{
				ResultSection section = SectionList[sec];
				for (int part = 0; part < section.PartList.Count; part++)
				{
					ResultPart resultPart = section.PartList[part];
					for (int ans = 0; ans < resultPart.AnswerList.Count; ans++)
					{
						int qNo = 0;
						setting.IsWrittingQuestion(ansCnt, out qNo);
						ResultAnswer ra = resultPart.AnswerList[ans];
						if (ra.Writting)
						{
							//記述
							int rCnt = ra.RowCount;
							for (int rr = 0; rr < rCnt; rr++)
							{
								if (setting.IsWrittingOutputMode_String)
								{
									strData += WrittingStringArray[ra.Judge] + ",";
								}
								else
								{
									Question q = setting.QuestionList[qNo];

									strData += q.calcScore(ra.Judge).ToString() + ",";

								}
							}
							// Skips the entries that this written answer spans: with RowCount 3 at
							// ans 2, three columns are written and the loop resumes at 5. ansCnt
							// still rises by only one.
							ans += (rCnt - 1);
						}
						else if (Fail)
						{
							// Once a sheet has failed, every answer that is not written prints as
							// a dash.
							strData += "-,";
						}
						else
						{
							strData += ra.ToString() + ",";
						}
						ansCnt++;
					}
				}
			}
			return strData;
		}
		/// <summary>
		/// 1行出力 配列単位
		/// </summary>
		/// <returns></returns>
		public string[] ToStringArray(int outputMode, Setting setting)
		{
			List<string> strList = new List<string>();

			// The first two columns are the file name and a failure mark, which is empty on
			// success; the answer columns follow.
			strList.Add(Name);
			if (Fail)
			{
				strList.Add("失敗");
			}
			else
			{
				strList.Add("");
			}

			int ansCnt = 0;
			for (int sec = 0; sec < SectionList.Count; sec++)
			{
				ResultSection section = SectionList[sec];
				for (int part = 0; part < section.PartList.Count; part++)
				{
					ResultPart resultPart = section.PartList[part];
					for (int ans = 0; ans < resultPart.AnswerList.Count; ans++)
					{
						int qNo = 0;
						bool bRes = setting.IsWrittingQuestion(ansCnt,out qNo);
						ResultAnswer ra = resultPart.AnswerList[ans];
						if(ra.Writting)
						{
							//記述
							int rCnt = ra.RowCount;
							for(int rr=0;rr<rCnt;rr++)
							{
								if(outputMode==(int)Setting.enumOutputMode.String)
								{
									strList.Add(WrittingStringArray[ra.Judge]);
								}
								else
								{
									// bRes tells whether ansCnt maps to a question. A matched
									// score gets an S prefix, and S- stands in place of the score
									// when no question matches.
									if (bRes)
									{
										Question q = setting.QuestionList[qNo];
										
										strList.Add("S" + q.calcScore(ra.Judge));

									}
									else
									{
										strList.Add("S-");
									}
									
								}
							}
							ans	+= (rCnt-1);
						}
						else
						{
							strList.Add(ra.ToString());
						}
						ansCnt++;
					}
				}
			}

			return strList.ToArray();
		}
	}
	/// <summary>
	/// Collects one Result per processed image. RawData returns the same list, so changes made
	/// through it show up here and in Count.
	/// </summary>
	public class ResultList
	{
		public bool BothSides
		{
			get;
			set;
		}
		public List<Result> RawData
		{
			get { return _list; }
		}
		
		List<Result> _list = new List<Result>();
		public ResultList()
		{
			Clear();
		}

		public void Clear()
		{
			BothSides = false;
			_list.Clear();
		}

		public Result this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				_list[index] = value;
			}
		}
		public void Add(Result item)
		{
			_list.Add(item);
		}
		public int Count
		{
			get
			{
				return _list.Count;
			}
		}
	}
}
