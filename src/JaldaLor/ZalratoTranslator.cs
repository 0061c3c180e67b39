/*
 * Holds a list of words, each with a Japanese, English, Chinese and Korean text, and picks the
 * text for the current language. ReadDataFile appends rows from a comma-separated UTF-8 file.
 * WriteDataFile writes the list back with four fields per row, and both use FieldRegex and Quote
 * so that a field with commas or quotes survives the round trip. GetString looks words up by
 * 1-based position, and Translate looks them up by Japanese text, asking the user in a dialog for
 * a missing translation and storing it. All state is static and shared: the word list and the
 * selected language.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace JaldaLor
{
    public static class ZalratoTranslator
    {
        public enum LanguageType
        {
            Japanese = 0,
            English = 1,
            Chinese = 2,
            Korean = 3,
        }

        /// <summary>
        /// Selected language read by GetString, Translate and TranslateDirect.
        /// </summary>
        private static LanguageType m_Language = LanguageType.Japanese;

        private static List<Word> _wordList = new List<Word>();

        public static void Clear()
        {
            // After clearing, every GetString id is out of range until words are added again.
            _wordList.Clear();

        }

        public static int WordCount
        {
            get
            {
                return _wordList.Count;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made through it shift the positions GetString uses.
        /// </summary>
        public static List<Word> WordList
        {
            get
            {
                return _wordList;
            }
        }

        /// <summary>
        /// Fields map by position to Japanese, English, Chinese and Korean; a short row leaves the
        /// rest of the Word unset, and an empty list adds nothing.
        /// </summary>
        private static void Add(List<string> strList)
        {
            int count = strList.Count();
            Word w;
            if (count > 0)
            {
                w = new Word();
                if (count > 0)
                {
                    w.Japanese = strList[0];
                }
                if (count > 1)
                {
                    w.English = strList[1];
                }
                if (count > 2)
                {
                    w.Chinese = strList[2];
                }
                if (count > 3)
                {
                    w.Korean = strList[3];
                }
                _wordList.Add(w);
            }
        }

        public static void ChangeLanguage(LanguageType lang)
        {
            m_Language = lang;
        }

        public static void ChangeLanguage(int lang)
        {
            // No range check: for a value outside 0-3, GetString returns an empty string and
            // TranslateDirect returns the Japanese text.
            m_Language = (LanguageType)lang;
        }

        public static void ChangeLanguageJapanese()
        {
            m_Language = LanguageType.Japanese;
        }

        public static void ChangeLanguageEnglish()
        {
            m_Language = LanguageType.English;
        }

        public static void ChangeLanguageChinese()
        {
            m_Language = LanguageType.Chinese;
        }

        public static void ChangeLanguageKorean()
        {
            m_Language = LanguageType.Korean;
        }

        public static string GetLanguageName(LanguageType type)
        {
            // Gives the enum member name, such as "English", which Translate uses in its prompt.
            string lang = ZalratoEnumTool<LanguageType>.EnumName((LanguageType)type);
            return lang;
        }

        public static int ReadDataFile(string filename)
        {
            // Rows are appended to the current list without clearing it, so reading the same file
            // twice duplicates every word. Returns -1 or -2 when the file or its folder is
            // missing, -3 on any later read error, and 0 otherwise.
            System.Text.Encoding sjisEnc = System.Text.Encoding.UTF8;
            StreamReader sr = null;

            try
            {
                sr = new StreamReader(filename, sjisEnc);
            }
            catch (FileNotFoundException)
            {
                return -1;
            }
            catch (DirectoryNotFoundException)
            {
                return -2;
            }

            try
            {
                string buf;
                do
                {
                    buf = sr.ReadLine();
                    if (buf == null)
                    {
                        break;
                    }
                    // A field holding a comma or a quote is quoted, its quotes doubled, as
                    // WriteDataFile writes it.
                    List<string> strList = FieldRegex.Matches(buf).Cast<Match>()
                        .Select(m => m.Value.Length > 1 && m.Value.StartsWith("\"") && m.Value.EndsWith("\"") ? m.Value.Substring(1, m.Value.Length - 2).Replace("\"\"", "\"") : m.Value).ToList();
                    // A row with more fields than LanguageType has members (4) is skipped whole;
                    // an empty row yields one empty field and so a word with empty Japanese text.
                    if (strList.Count() > ZalratoEnumTool<LanguageType>.GetEnumLength())
                    {
                        continue;
                    }
                    Add(strList);
                } while (sr.Peek() != -1);

                sr.Close();
            }
            catch (Exception)
            {
                sr.Close();
                return -3;
            }
            return 0;
        }

        /// <summary>A field of the data file: quoted with its quotes doubled, or up to the next comma.</summary>
        private static readonly Regex FieldRegex = new Regex("(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)");

        /// <summary>Quotes a field that holds a comma or a quote, doubling its quotes.</summary>
        private static string Quote(string field)
        {
            // For a,"b it returns "a,""b"; text with neither character is returned unchanged.
            return field.IndexOfAny(new[] { ',', '"' }) < 0 ? field : "\"" + field.Replace("\"", "\"\"") + "\"";
        }

        public static int WriteDataFile(string filename)
        {
            System.Text.Encoding sjisEnc = System.Text.Encoding.UTF8;
            StreamWriter sr = null;

            try
            {
                // Overwrites the file, with the same -1, -2, -3 and 0 results as ReadDataFile.
                sr = new StreamWriter(filename, false, sjisEnc);
            }
            catch (FileNotFoundException)
            {
                return -1;
            }
            catch (DirectoryNotFoundException)
            {
                return -2;
            }

            try
            {
                string buf;
                foreach (Word w in _wordList)
                {
                    // Every row gets exactly four fields, from GetItem 0-3, which stays within
                    // ReadDataFile's field limit.
                    buf = string.Format("{0},{1},{2},{3}", Quote(w.GetItem(0)), Quote(w.GetItem(1)), Quote(w.GetItem(2)), Quote(w.GetItem(3)));
                    sr.WriteLine(buf);
                }
                sr.Close();
            }
            catch (Exception)
            {
                sr.Close();
                return -3;
            }
            return 0;
        }

        public static string GetString(int id)
        {
            int count = _wordList.Count;
            string ret = "";
            // ids are 1-based: id 1 reads _wordList[0], and 0, negative ids and ids past the end
            // give an empty string.
            id--;
            if (id < count && id >= 0)
            {
                Word w = _wordList[id];
                switch (m_Language)
                {
                    case LanguageType.Japanese:
                        ret = w.Japanese;
                        break;
                    case LanguageType.English:
                        ret = w.English;
                        break;
                    case LanguageType.Chinese:
                        ret = w.Chinese;
                        break;
                    case LanguageType.Korean:
                        ret = w.Korean;
                        break;
                }
            }

            return ret;
        }

        public static string Translate(string japanese)
        {
            int nWordCount = _wordList.Count;
            string ret = "";
            bool bFind = false;
            Word wMatch = null;
            for (int i = 0; i < nWordCount; i++)
            {
                Word w = _wordList[i];
                // Exact, case-sensitive match; only the first word with that Japanese text is
                // used.
                if (w.Japanese.Equals(japanese))
                {
                    wMatch = w;
                    switch (m_Language)
                    {
                        case LanguageType.Japanese:
                            ret = w.Japanese;
                            bFind = true;
                            break;
                        case LanguageType.English:
                            ret = w.English;
                            bFind = true;
                            break;
                        case LanguageType.Chinese:
                            ret = w.Chinese;
                            bFind = true;
                            break;
                        case LanguageType.Korean:
                            ret = w.Korean;
                            bFind = true;
                            break;
                    }
                    break;
                }
            }

            // The dialog opens when no word matches, or when the match has empty text for the
            // current language. On OK, a matched word gets the typed text in that language;
            // otherwise a new word with the Japanese text and the translation is appended, so
            // later calls find it. On Cancel an empty string is returned. Example: with English
            // selected and a word 保存 whose English text is empty, entering Save and pressing OK
            // stores Save on that word and returns Save.
            if (!bFind || ret == "")
            {
                //変換
                GraphicalFormInputText form = new GraphicalFormInputText(japanese + "を" + GetLanguageName(m_Language) + "訳してください", japanese);
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    if (bFind && ret == "")
                    {
                        //該当言語は登録なし
                        wMatch.SetItem(m_Language, form.GetInputString());
                        ret = form.GetInputString();
                    }
                    else
                    {
                        //日本語単語自体登録なし
                        Word w = new Word();
                        w.Japanese = japanese;
                        w.SetItem(m_Language, form.GetInputString());
                        _wordList.Add(w);
                        ret = form.GetInputString();
                    }
                }
                form.Dispose();
            }
            return ret;
        }

        public static string TranslateDirect(string japanese, string english)
        {
            string ret = TranslateDirect(japanese, english, "", "");
            return ret;
        }

        /// <summary>
        /// Chooses among the given texts without using the word list. Japanese is the default, so a
        /// language outside the four cases also gets the Japanese text. The two-argument overload
        /// passes empty Chinese and Korean texts.
        /// </summary>
        public static string TranslateDirect(string japanese, string english, string chinese, string korea)
        {
            string ret = japanese;
            switch (m_Language)
            {
                case LanguageType.English:
                    ret = english;
                    break;
                case LanguageType.Chinese:
                    ret = chinese;
                    break;
                case LanguageType.Korean:
                    ret = korea;
                    break;
            }
            return ret;
        }

    }
}
