/*
 * Checks the settings value classes and their files without any form. It covers SystemData through
 * its ini file, the ini reader and writer by section, value lists through xml, Clear and cloning,
 * and a whole recipe through SettingManager. The calls asserted here return 0 on success and -1
 * where a stored value cannot be parsed as a number. Each file test works in its own temporary
 * folder.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using JaldaLor;
using Xunit;

namespace MarkSheetReader.Tests
{
    /// <summary>Job 11: the settings values and their ini and xml files, as the program keeps them.</summary>
    public class SettingsFileTests
    {
        [Fact]
        public void SystemDataWrittenToItsIniIsReadBackByAFreshInstance()
        {
            string folder = Temp.Folder();
            // Only four values are changed. JudgeRate keeps its default, so reading 80 back shows
            // that untouched values come back too.
            SystemData written = new SystemData();
            written.DispDebug.Value = true;
            written.MarkWidth.Value = 3.25;
            written.ThresholdMark.Value = 99;
            // The path holds non-ASCII characters, which must come back unchanged.
            written.SavePath.String = @"C:\scans\2組";
            // WriteIni is expected to create SystemData.ini in the given folder.
            Assert.Equal(0, written.WriteIni(folder));

            SystemData read = new SystemData();
            Assert.Equal(0, read.ReadIni(folder));
            Assert.True(read.DispDebug.GetValue());
            Assert.Equal(3.25, read.MarkWidth.GetValue());
            Assert.Equal(99, read.ThresholdMark.GetValue());
            Assert.Equal(80, read.JudgeRate.GetValue());
            Assert.Equal(@"C:\scans\2組", read.SavePath.String);
            Assert.True(File.Exists(Path.Combine(folder, "SystemData.ini")));
        }

        [Fact]
        public void IniKeysAreReadOnlyFromTheirOwnSectionAndABadNumberFails()
        {
            string file = Path.Combine(Temp.Folder(), "a.ini");
            File.WriteAllLines(file, new[] { "[Other]", "Key=5", "[Data]", "Text=abc" });
            ZalratoIniFile ini = new ZalratoIniFile(file);
            int number = 0;
            // Key exists only under Other, so reading it from Data falls back to the default "7"
            // and still returns 0.
            Assert.Equal(0, ini.Read("Data", "Key", ref number, "7"));
            Assert.Equal(7, number);
            // abc under Data is not a number, so the read returns -1.
            Assert.Equal(-1, ini.Read("Data", "Text", ref number, "0"));

            Assert.Equal(0, ini.Write("Data", "Key", 8));
            Assert.Equal(0, ini.Read("Data", "Key", ref number, "0"));
            Assert.Equal(8, number);
            // Writing Key = 8 into Data leaves Other's Key at 5.
            Assert.Equal(0, ini.Read("Other", "Key", ref number, "0"));
            Assert.Equal(5, number);

            ZalratoValueInt value = new ZalratoValueInt("t", "Data", "Text", 10, 0, 1);
            // Reading through a value object fails the same way on abc.
            Assert.Equal(-1, value.ReadIniFile(file));
        }

        [Fact]
        public void ValuesWrittenAsXmlAreReadBack()
        {
            string folder = Temp.Folder();
            ZalratoSystemDataParts parts = new ZalratoSystemDataParts("values");
            parts.AddValue(new ZalratoValueInt("int", "A", "I", 100, 0, 42));
            parts.AddValue(new ZalratoString("text", "A", "S", "hello"));
            Assert.Equal(0, parts.WriteXml(folder));

            ZalratoSystemDataParts read = new ZalratoSystemDataParts("values");
            // The values are matched back in the order they were added to ParamList.
            Assert.Equal(0, read.ReadXml(folder));
            Assert.Equal(42, ((ZalratoValueInt)read.ParamList[0]).GetValue());
            Assert.Equal("hello", ((ZalratoString)read.ParamList[1]).String);
        }

        [Fact]
        public void ClearResetsEveryValueAndAChoiceCopiedFromItsCloneKeepsItsLists()
        {
            ZalratoSystemDataParts parts = new ZalratoSystemDataParts("values");
            ZalratoValueInt number = new ZalratoValueInt("int", "A", "I", 100, 0, 42);
            ZalratoValueBool flag = new ZalratoValueBool("bool", "A", "B", true);
            ZalratoValueEnum choice = new ZalratoValueEnum("enum", "A", "E", 3, 2, new[] { "a", "b", "c" });
            parts.AddValue(number);
            parts.AddValue(flag);
            parts.AddValue(choice);
            // Clear resets each added value whatever its start: 42 becomes 0, true becomes false,
            // and the choice 2 becomes 0.
            parts.Clear();
            Assert.Equal(0, number.GetValue());
            Assert.False(flag.GetValue());
            Assert.Equal(0, choice.Value);

            // The value 8 is the second of the ids 5, 8 and 12, so ToString gives the second name,
            // b, and copying from a clone keeps it.
            ZalratoValueEnumID id = new ZalratoValueEnumID("id", "A", "D", 3, 8, new[] { "a", "b", "c" }, new[] { 5, 8, 12 });
            id.CopyValue((ZalratoValueEnumID)id.Clone());
            Assert.Equal("b", id.ToString());
        }

        [Fact]
        public void ARecipeSavedBySettingManagerLoadsBackEqual()
        {
            // A fresh data folder makes test the only recipe listed.
            Temp.DataFolder();
            Setting setting = Sheet.Recipe();
            setting.PaperType = Setting.enPaperType.B5;
            // Non-default paper type, output mode and score make the equality checks after loading
            // meaningful.
            setting.WrittingOutputMode = 1;
            setting.QuestionList[0].ScoreMaru = 10;
            using (Bitmap image = Sheet.Draw(Sheet.All(0)))
            {
                Assert.Equal(0, SettingManager.Save("test", setting, image, false));
            }

            Setting read = SettingManager.Load("test", out Image img, out ZalratoMemoryColor mem);
            Assert.Equal(new List<string> { "test" }, SettingManager.getRecipeList());
            Assert.Equal(setting.OrgPoint, read.OrgPoint);
            Assert.Equal(Setting.enPaperType.B5, read.PaperType);
            Assert.Equal(1, read.WrittingOutputMode);
            Assert.Equal(setting.SectionList[0].Rect, read.SectionList[0].Rect);
            Assert.Equal(setting.SectionList[0].PartRectList, read.SectionList[0].PartRectList);
            Assert.Equal(setting.QuestionList[0].ToStringArray(), read.QuestionList[0].ToStringArray());
            // The template comes back at 840 by 1188, and the memory is expected to hold 3 bytes
            // per pixel over a width of 840.
            Assert.Equal(new Size(840, 1188), img.Size);
            Assert.Equal(3, mem.ByteSize);
            Assert.Equal(840, mem.GetSizeX());
        }
    }
}
