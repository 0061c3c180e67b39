/*
 * Holds a student's name, grade, class and integer answers, and writes them either as one
 * comma-separated row or as an array of the same fields.
 */
using System.Collections.Generic;
using System.Linq;

namespace MarkSheetReader
{
	/// <summary>
	/// 解答用紙
	/// </summary>
	public class TestPaper
	{
		public string Name
		{
			get;
			set;
		}
		public int Grade
		{
			get;
			set;
		}
		public int Class
		{
			get;
			set;
		}
		public List<int> AnswerList
		{
			get;
			set;
		}

		public TestPaper()
		{
			AnswerList = new List<int>();
			Clear();
		}
		public void Clear()
		{
			Name = "";
			Grade = 0;
			Class = 0;
			AnswerList.Clear();
		}

		/// <summary>
		/// 1行出力
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Every field ends with a comma, including the last: name A, grade 2, class 3 and
			// answers 1 and 4 give "A,2,3,1,4,".
			string strData = "";

			strData += Name + ",";
			strData += Grade.ToString() + ",";
			strData += Class.ToString() + ",";


			foreach (int i in AnswerList)
			{
				strData += i.ToString() + ",";
			}
			return strData;
		}
		/// <summary>
		/// 1行出力 配列単位
		/// </summary>
		/// <returns></returns>
		public string[] ToStringArray()
		{
			List<string> strList = new List<string>();

			strList.Add(Name);
			strList.Add(Grade.ToString());
			strList.Add(Class.ToString());

			foreach (int i in AnswerList)
			{
				strList.Add(i.ToString());
			}

			return strList.ToArray();
		}

	}
}
