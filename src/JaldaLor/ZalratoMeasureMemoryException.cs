/*
 * Exception holding its own message string, empty by default, accessed through GetMessage and
 * SetMessage.
 */
using System;

namespace JaldaLor
{
	public class ZalratoMeasureMemoryException : Exception
	{
		private string m_Message = "";

		public ZalratoMeasureMemoryException()
		{
			m_Message = "";
		}

		public string GetMessage() { return m_Message; }

		public void SetMessage(string val) { m_Message = val; }
	}
}
