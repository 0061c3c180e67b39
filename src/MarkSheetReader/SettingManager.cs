/*
 * Stores each recipe as a folder under the recipe path that holds setting.xml and image.bmp, and
 * lists, saves, loads and deletes those folders by name.
 */
using System;
using System.Collections.Generic;
using JaldaLor;
using System.IO;
using System.Drawing;

namespace MarkSheetReader
{
	public class SettingManager
	{

		
		public static List<string> getRecipeList()
		{
			List<string> listRecipe = new List<string>();

			string[] dirArray = Directory.GetDirectories(GlobalObject.RecipePath);
			foreach (string path in dirArray)
			{
				listRecipe.Add(ZalratoFileManager.GetFileName(path));
			}
			return listRecipe;
		}

		/// <summary>
		/// Returns -1 without writing anything when img is null. Otherwise it returns the XML save
		/// result, or -1 when the image write fails. With bUpdate true, only setting.xml is
		/// rewritten and the existing image is kept.
		/// </summary>
		public static int Save(string name, Setting setting, Bitmap img,bool bUpdate)
		{
			if (img == null)
			{
				return -1;
			}

			string path = GlobalObject.RecipePath + "\\" + name ;
			ZalratoFileManager.CheckExistDirectoryAndCreate(path);

			string filepath = path + "\\setting.xml";

			int ret = ObjectXMLSerializer<Setting>.Save(setting, filepath);


			if (bUpdate==false)
			{
				string bmpPath = path + "\\image.bmp";
				if (File.Exists(bmpPath))
				{
					File.Delete(bmpPath);
				}

				try
				{

					Bitmap bmp = new Bitmap(img);
					// copy keeps a reference to the first clone so that it can be disposed after
					// ConvertTo24bpp returns a new bitmap.
					Bitmap copy = bmp;
					bmp = SettingManager.ConvertTo24bpp(bmp);
					copy.Dispose();
					// Written through a stream, so the path takes the same forms as the
					// FileStream that Load reads it with.
					using (FileStream fs = new FileStream(bmpPath, FileMode.Create))
					{
						bmp.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);
					}
					bmp.Dispose();
				}
				catch (Exception)
				{
					return -1;
				}

			}
			return ret;

		}
		/// <summary>
		/// Draws img at full size onto a new 24-bit RGB bitmap; the caller owns the result and
		/// still owns img.
		/// </summary>
		public static Bitmap ConvertTo24bpp(System.Drawing.Image img)
		{
			var bmp = new Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			using (var gr = Graphics.FromImage(bmp))
				gr.DrawImage(img, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));
			return bmp;
		}

		public static Setting Load(string name, out System.Drawing.Image img,out ZalratoMemoryColor memColor)
		{
			string path = GlobalObject.RecipePath + "\\" + name;
			ZalratoFileManager.CheckExistDirectoryAndCreate(path);
			string filepath = path + "\\setting.xml";

			// Throws when the file cannot be read or parsed, because ObjectXMLSerializer.Load does
			// not catch.
			Setting setting = ObjectXMLSerializer<Setting>.Load(filepath);

			string bmpPath = path + "\\image.bmp";

			FileStream fs = new FileStream(bmpPath, FileMode.Open, FileAccess.Read);
			//読み込んだBitmapのコピーを作成しないと、Streamが開いたまま
			///になることに注意
			Bitmap bmp = (Bitmap)Image.FromStream(fs);
			//Streamを閉じる
			fs.Close();

			img = new Bitmap(bmp);
			bmp.Dispose();

			memColor = new ZalratoMemoryColor(10, 10, 24); 

			// The same image file is read a second time, into color memory for processing.
			memColor.Read(bmpPath);

			return setting;

		}
		public static void Delete(string name)
		{
			string path = GlobalObject.RecipePath + "\\" + name;
			ZalratoFileManager.DeleteFileInFolder(path);
			Directory.Delete(path);
		}
		
	}


}
