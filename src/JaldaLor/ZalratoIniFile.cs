/*
 * Keeps settings in a text file of sections and key=value lines, with no caching: every Read and
 * Write loads the whole file again, and Write saves it back whole. FindKey finds a key only inside
 * its own section, comparing trimmed lines. The int and double overloads go through the string
 * Read and Write, so a missing key falls back to def before it is parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JaldaLor
{
    /// <summary>
    /// Reads and writes an ini text file of "[section]" lines followed by "key=value" lines.
    /// A missing file, section or key reads as the given default.
    /// </summary>
    public class ZalratoIniFile
    {
        private string m_FileName;

        public ZalratoIniFile(string filename)
        {
            m_FileName = filename;
        }

        //--------------------------------------------------------------------
        //読み込み（0:成功、-1:数値に変換できない）
        public int Read(string app, string key, ref string value, string def)
        {
            // Set first so that the default stands whenever the file, section or key is absent;
            // this overload returns 0 in every case.
            value = def;
            List<string> lines = ReadLines();
            int idx = FindKey(lines, app, key);
            if (idx >= 0)
            {
                string line = lines[idx];
                // Everything after the first '=' is the value, so "path=a=b" reads as "a=b". The
                // line is the untrimmed one, so trailing spaces stay in the value.
                value = line.Substring(line.IndexOf('=') + 1);
            }
            return 0;
        }

        public int Read(string app, string key, ref int value, string def)
        {
            string str = "";
            Read(app, key, ref str, def);
            // On a failed parse TryParse leaves value at 0 and -1 is returned, even when def was
            // the text that failed.
            return int.TryParse(str, out value) ? 0 : -1;
        }

        public int Read(string app, string key, ref double value, string def)
        {
            string str = "";
            Read(app, key, ref str, def);
            // double.TryParse uses the current culture, as does ToString in the double Write, so
            // the two agree on the same machine.
            return double.TryParse(str, out value) ? 0 : -1;
        }

        //--------------------------------------------------------------------
        //書き込み（0:成功、-1:失敗）
        public int Write(string app, string key, string value)
        {
            List<string> lines = ReadLines();
            int idx = FindKey(lines, app, key);
            if (idx >= 0)
            {
                // Replacing the whole line drops any leading spaces the old line had.
                lines[idx] = key + "=" + value;
            }
            else
            {
                // The header is matched here exactly, without trimming, unlike in FindKey; an
                // existing section gets the new key right after its header.
                int sec = lines.IndexOf("[" + app + "]");
                if (sec < 0)
                {
                    // With no such section yet, the header and key are appended at the end of the
                    // file.
                    lines.Add("[" + app + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    lines.Insert(sec + 1, key + "=" + value);
                }
            }
            try
            {
                File.WriteAllLines(m_FileName, lines);
            }
            catch (Exception)
            {
                // Any exception from writing, such as a missing folder or a read-only file,
                // becomes -1.
                return -1;
            }
            return 0;
        }

        public int Write(string app, string key, int value)
        {
            return Write(app, key, value.ToString());
        }

        public int Write(string app, string key, double value)
        {
            return Write(app, key, value.ToString());
        }

        private List<string> ReadLines()
        {
            List<string> lines = new List<string>();
            if (File.Exists(m_FileName))
            {
                lines.AddRange(File.ReadAllLines(m_FileName));
            }
            return lines;
        }

        //セクション内のキーの行番号（無ければ-1）
        private int FindKey(List<string> lines, string app, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // Each header line opens or closes the search, so a key of the same name in
                    // another section is passed over.
                    inSection = (line == "[" + app + "]");
                }
                else if (inSection && line.StartsWith(key + "="))
                {
                    // Matching on key + "=" keeps key "ab" from matching the line "abc=1"; spaces
                    // before the '=' prevent a match.
                    return i;
                }
            }
            return -1;
        }
    }
}
