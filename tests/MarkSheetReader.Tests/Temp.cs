using System;
using System.IO;

namespace MarkSheetReader.Tests
{
    /// <summary>A fresh folder under the system's temp folder.</summary>
    public static class Temp
    {
        public static string Folder()
        {
            string path = Path.Combine(Path.GetTempPath(), "msr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Points the program's Data folder at a fresh folder, as Program.Main makes it.</summary>
        public static string DataFolder()
        {
            string path = Folder();
            GlobalObject.DataPath = path;
            Directory.CreateDirectory(GlobalObject.RecipePath);
            return path;
        }
    }
}
