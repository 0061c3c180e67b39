/*
 * Runs scoring on a worker thread. For each bmp, jpg or png file in the chosen folder, it reads
 * the image, converts it to gray, and runs ImageProcessor's angle, origin and guide-dot searches
 * and its mark placement, then adds a Result to the global ResultList. setParam must be called
 * before the thread starts. EndFlag becomes true after the loop over all files ends, and StepMsg
 * and ErrorMsg carry the progress.
 */
using System;
using JaldaLor;
using System.Drawing;
using System.Windows.Forms;

namespace MarkSheetReader
{
	public class ThreadScoring : ZalratoThread
	{
		FormScoring _parent; 
		public void SetParent(FormScoring p)
		{
			_parent = p;
		}
		public bool EndFlag
		{
			get;
			set;
		}

		Setting _setting1;
		Setting _setting2;
		string _folder = "";
		bool _bBothSides;

		public ThreadScoring()
		{
            EndFlag = false;
		}
        public void setParam(string folder, Setting setting1, Setting setting2)
		{
			_setting1	= setting1;
			_setting2	= setting2;
			_folder		= folder;
			// Both-sides mode needs both settings; when setting2 is null, every image uses
			// setting1.
			_bBothSides = (setting1 != null && _setting2 != null);
		}

		protected override void Main()
		{
			// The global list is emptied first, because its count decides below whether an image
			// is a front or a back.
			GlobalObject.Instance.ResultList.Clear();

			ZalratoFindFile findFile = new ZalratoFindFile();
			findFile.FindFile(_folder, "*.*", false);
			ZalratoMemoryColor memColor = new ZalratoMemoryColor(1, 1, 24);
			ZalratoMemoryGray memGray = new ZalratoMemoryGray(1, 1);
			ZalratoMemoryGray memMono = new ZalratoMemoryGray(1, 1);

			int cnt = findFile.GetFindFileCount();
			for (int ii = 0; ii < cnt; ii++)
			{
				string filepath		= _folder + "\\" + findFile.GetFindFileName(ii);
				string filepathOrg	= findFile.GetFindFileName(ii);
				
				string ex = ZalratoFileManager.GetExtensionNotPiriod(filepath);

				if (ex == "bmp" || ex == "jpg" || ex == "png")
				{
					
					StepMsg = "処理:" + (ii + 1).ToString("D2") +"/" + cnt.ToString("D2") + ":" + filepathOrg;
					Result result = new Result();
				   
					int retImgLoad = memColor.Read(filepath);
					if (retImgLoad != 0)
					{
						// The file is recorded as failed and not searched: memColor still holds
						// the previous image.
						ErrorMsg = "ファイル読み込み失敗:" + filepath;
						result.Fail = true;
					}
					else
					{
						memGray = memColor.ToGray();
						memMono.Resize(memGray.GetSizeX(), memGray.GetSizeY());
						if (_bBothSides)
						{
							// Images alternate front and back by their place among the images read
							// so far: even places use setting1, odd ones setting2. One missing
							// image shifts every later pair.
							if ((GlobalObject.Instance.ResultList.Count % 2) == 0)
							{
								//表です
								ProcSearch(memGray, memMono, _setting1, result);
							}
							else
							{
								//裏です
								ProcSearch(memGray, memMono, _setting2, result);
							}
						}
						else
						{
							ProcSearch(memGray, memMono, _setting1, result);
						}
					}
					// Every matched file gets a Result, failed or not, and is then added to the
					// list.
					result.Name = ZalratoFileManager.GetFilenameWithoutExtention(filepath);
					GlobalObject.Instance.ResultList.Add(result);
					
					Sleep(500);
				}
			}
			EndFlag = true;
			

			
			
		}
		void ProcSearch(ZalratoMemoryGray memGray,ZalratoMemoryGray memMono, Setting setting, Result result)
		{
			ImageProcessor imgPro = new ImageProcessor(memGray, setting);

			//角度取得
			double dtheta = 0;
			int retSearchAngle = imgPro.SearchAngle(out dtheta);

			// Each search step that fails marks the result as failed and stops, leaving Memory and
			// the later values as they were.
			if (retSearchAngle != 0)
			{
				result.Fail = true;
				return;
			}
			

			ZalratoTransformMemory.RotateAngle(memGray, memMono, -dtheta, 255);
			result.Memory	= (ZalratoMemoryGray)memMono.CreateCompatibleMemory();
			result.Memory.CopyAll(memMono);


			//原点座標
			Point OrgPos = new Point();
			int retSearchOrgPos = imgPro.SearchOrgPos(out OrgPos);

			if (retSearchOrgPos != 0)
			{
				result.Fail = true;
				return;
			}

			//オフセット算出
			int offset1 = OrgPos.X - setting.OrgPoint.X;
			int offset2 = OrgPos.Y - setting.OrgPoint.Y;

			//中心ガイドの座標探索
			int retSearchGuideDots = imgPro.SearchGuideDots(memMono, offset1, offset2, ref result);
			if (retSearchGuideDots != 0)
			{
				result.Fail = true;
				return;
			}

			double paperW = setting.PaperSizeX[(int)setting.PaperType];
			double paperH = setting.PaperSizeY[(int)setting.PaperType];
			// Millimetres per pixel, from paper size divided by image size: A4 at 2480 pixels wide
			// gives about 0.0847, so a 3 mm mark is 35 pixels.
			double w = paperW / memGray.GetSizeX();
			double h = paperH / memGray.GetSizeY();

			int mw = (int)(setting.MarkWidth / w);
			int mh = (int)(setting.MarkHeight / h);



			//マークシートの位置観較正
			imgPro.CalcMarkPos(memMono, mw, mh, ref result);
		}
	}
}
