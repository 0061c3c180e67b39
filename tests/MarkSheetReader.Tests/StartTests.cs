/*
 * Checks that the program's entry point, called by reflection on the shared UI thread, creates the
 * recipe folder under Data before the main window appears. It also checks that the window shows
 * the file version, a picture and four labelled buttons. A handler queued before the call reads
 * the window and clicks exit; the asserts run after Ui.Run returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 1: the start, and job 10: exit.</summary>
    public class StartTests
    {
        [Fact]
        public void MainMakesTheFoldersAndOpensTheMainWindowUntilExit()
        {
            string data = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/Data";
            // Removes a Data folder left by an earlier run, so foldersBeforeWindow can only come
            // out true if Main itself creates the folders.
            if (Directory.Exists(data)) Directory.Delete(data, true);
            string version = null, buttons = null;
            bool picture = false, foldersBeforeWindow = false;

            Ui.Run(() =>
            {
                Ui.OnDialog<FormMain>(f =>
                {
                    version = Ui.Get<Label>(f, "lblVersion").Text;
                    picture = Ui.Get<PictureBox>(f, "pictureBox1").Image != null;
                    buttons = string.Join(",", new[] { "btnSetting", "btnReading", "btnReading2", "btnExit" }.Select(b => Ui.Get<Button>(f, b).Text));
                    foldersBeforeWindow = Directory.Exists(data + "/recipe");
                    Ui.Click(f, "btnExit");
                });
                typeof(FormMain).Assembly.GetType("MarkSheetReader.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            });

            Assert.True(foldersBeforeWindow);
            Assert.Equal("Ver" + FileVersionInfo.GetVersionInfo(typeof(FormMain).Assembly.Location).FileVersion, version);
            // The version must match the assembly's file version and also this literal, so
            // changing either one fails the test.
            Assert.Equal("Ver1.0.0.0", version);
            Assert.True(picture);
            Assert.Equal("設定,読取(片面),読取(両面),終了", buttons);
        }
    }
}
