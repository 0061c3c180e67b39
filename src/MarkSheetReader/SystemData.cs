/*
 * Holds application-wide values, each created with a label, an INI section, a key and numbers, and
 * registers them with the base class through AddValue so that ReadIni at startup can fill them.
 */
using JaldaLor;

namespace MarkSheetReader
{
	public class SystemData : ZalratoSystemDataParts
	{
		public enum enumCloseAnimation
		{
			明るさ,
			上から,
			右から,
		};

		public string FileName { get; set; }
		string strSec = "Data";
        

		public ZalratoValueBool	DispDebug			= new ZalratoValueBool("デバッグ表示", "Debug", "Disp", false);
		public ZalratoValueDouble MarkWidth			= new ZalratoValueDouble("判定ﾏｰｸ幅[mm]", "Data", "MarkWidth", 100.0,0,4.0);
		public ZalratoValueDouble MarkHeight			= new ZalratoValueDouble("判定ﾏｰｸ高[mm]", "Data", "MarkHeight", 100.0, 0, 5.0);
		public ZalratoValueInt ThresholdMark			= new ZalratoValueInt("判定時2値化ﾚﾍﾞﾙ", "Data", "ThresholdMark", 255, 0, 120);

		public ZalratoValueInt JudgeRate				= new ZalratoValueInt("判定白割合[%]", "Data", "JudgeRate", 100, 0, 80);
		/// <summary>
		/// SavePath defaults to the root of drive C.
		/// </summary>
		public ZalratoString		SavePath			= new ZalratoString("", "Data", "SavePath", @"C:\");



		public SystemData()
            : base("SystemData")
		{
			AddValue(DispDebug);
			AddValue(MarkWidth);
			AddValue(MarkHeight);
			
			AddValue(ThresholdMark);
			AddValue(JudgeRate);
			AddValue(SavePath);
		}


		
	}
}
