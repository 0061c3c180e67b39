/*
 * Sets up the Data folder under the application root and the recipe folder, creating each if
 * missing, loads the system settings from the Data folder, then runs the main form on this STA
 * thread.
 */
using System;
using System.Windows.Forms;
using JaldaLor;

namespace MarkSheetReader
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Dataフォルダの設定
			string path = ZalratoAppTool.GetRootFolder() + "\\Data";
			GlobalObject.DataPath = path;
			ZalratoFileManager.CheckExistDirectoryAndCreate(path);

			// Recipeフォルダの設定
			string recipe = GlobalObject.RecipePath;
			ZalratoFileManager.CheckExistDirectoryAndCreate(recipe);

			// システム設定の読み込み（無い値は初期値）
			GlobalObject.Instance.SystemData.ReadIni(path);
            
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}
}
