/*
 * Exercises the library's file helpers, its background thread base class, the stopwatch and the
 * time strings. The first test fills a fresh temp folder and checks listing order, splitting paths
 * on either separator, and deleting files while keeping subfolders. The second runs a
 * ZalratoThread subclass once normally and once throwing, and waits for each run to return to the
 * init status. The third checks that a stopped watch no longer counts and that the time strings
 * have a fixed shape.
 */
using System;
using System.IO;
using System.Threading;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 15: the file, thread and time utilities.</summary>
    public class UtilityTests
    {
        [Fact]
        public void FilesAreFoundInNameOrderAndNamedWhicheverSeparatorJoinsThePath()
        {
            string folder = Temp.Folder();
            foreach (string name in new[] { "b.jpg", "A.bmp", "c.png" })
            {
                File.WriteAllText(Path.Combine(folder, name), "");
            }
            // The path is joined with backslashes, and the next line expects nested folders, so
            // the helper must split on a backslash as well as the platform separator.
            ZalratoFileManager.CheckExistDirectoryAndCreate(folder + @"\sub\deeper");
            Assert.True(Directory.Exists(Path.Combine(folder, "sub", "deeper")));

            ZalratoFindFile find = new ZalratoFindFile();
            find.FindFile(folder, "*.*", false);
            // Four entries: the three files in name order, then the sub folder at index 3.
            Assert.Equal(4, find.GetFindFileCount());
            Assert.Equal("A.bmp", find.GetFindFileName(0));
            Assert.Equal("b.jpg", find.GetFindFileName(1));
            Assert.Equal("c.png", find.GetFindFileName(2));
            Assert.True(find.IsDirectory(3));

            Assert.Equal("b.c.jpg", ZalratoFileManager.GetFileName(@"C:\scans\b.c.jpg"));
            Assert.Equal("name", ZalratoFileManager.GetFilenameWithoutExtention("/tmp/x" + @"\name.jpg"));
            Assert.Equal("jpg", ZalratoFileManager.GetExtensionNotPiriod(@"a.b\c.jpg"));
            // With no dot after the last backslash, the result is empty; the dot in the folder
            // name "a.b" is not taken as an extension.
            Assert.Equal("", ZalratoFileManager.GetExtensionNotPiriod(@"a.b\c"));

            ZalratoFileManager.DeleteFileInFolder(folder);
            Assert.Empty(Directory.GetFiles(folder));
            // Only files are deleted; the sub folder and its child stay.
            Assert.True(Directory.Exists(Path.Combine(folder, "sub")));
        }

        private class CountingThread : ZalratoThread
        {
            public bool Fail;
            protected override void Main()
            {
                StepMsg = "running";
                Sleep(100);
                // When the run fails, the next test expects StepMsg to hold this exception's
                // message "broken" in place of "done".
                if (Fail) throw new ApplicationException("broken");
                StepMsg = "done";
            }
        }

        [Fact]
        public void ThreadRunsMainInTheBackgroundAndReturnsToItsInitialState()
        {
            // The thread keeps a Form as its lock, so it is made where the windows are.
            Ui.Run(() =>
            {
                foreach (bool fail in new[] { false, true })
                {
                    CountingThread thread = new CountingThread { Fail = fail };
                    Assert.True(thread.IsStatusInit());
                    thread.ThreadStart();
                    // Checked right after starting, while Main is still in its 100 ms sleep.
                    Assert.True(thread.IsStatusBoot());
                    // Waits up to 5 s for the run to end and the status to return to init.
                    Assert.True(SpinWait.SpinUntil(thread.IsStatusInit, 5000));
                    Assert.Equal(fail ? "broken" : "done", thread.StepMsg);
                }
            });
        }

        [Fact]
        public void StopWatchAddsUpRunningTimeAndTimeStringsAreFormatted()
        {
            ZalratoStopWatch watch = new ZalratoStopWatch();
            watch.Start();
            Thread.Sleep(60);
            watch.Rap();
            watch.Stop();
            long stopped = watch.GetEllapseTimeMilliSecconds();
            Thread.Sleep(30);
            Assert.InRange(stopped, 60, 5000);
            // The 30 ms sleep after Stop must not change the reading, so time is counted only
            // while running.
            Assert.Equal(stopped, watch.GetEllapseTimeMilliSecconds());
            Assert.Equal(1, watch.GetRapCount());

            // A 4-digit year, then two-digit fields separated by slashes and colons; the simple
            // form is the same 14 digits with no separators.
            Assert.Matches(@"^\d{4}/\d\d/\d\d/\d\d:\d\d:\d\d$", ZalratoTime.GetCurrentTimeString());
            Assert.Matches(@"^\d{14}$", ZalratoTime.GetCurrentTimeStringSimple());
        }
    }
}
