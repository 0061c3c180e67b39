/*
 * Holds one piece of text in four languages and lets callers read or write the one chosen by a
 * ZalratoTranslator.LanguageType value. GetItem takes an int and casts it to that enum, while
 * SetItem takes the enum directly. Both map the Japanese, English, Chinese and Korean members to
 * the matching field. Every field starts as an empty string because the constructor calls Clear.
 */
namespace JaldaLor
{
    public class Word
    {
        private string _japanese;
        private string _english;
        private string _chinese;
        private string _korean;

        public Word()
        {
            // Calling Clear here means an unset language reads back as "" rather than null, unless
            // a setter later stores null.
            Clear();
        }

        /// <summary>
        /// Resets all four languages at once, so a reused Word behaves like a freshly constructed
        /// one.
        /// </summary>
        public void Clear()
        {
            _japanese  = "";
            _english   = "";
            _chinese   = "";
            _korean    = "";
        }

        public string Japanese
        {
            get
            {
                return _japanese;
            }
            set
            {
                _japanese = value;
            }
        }

        public string English
        {
            get
            {
                return _english;
            }
            set
            {
                _english = value;
            }
        }

        public string Chinese
        {
            get
            {
                return _chinese;
            }
            set
            {
                _chinese = value;
            }
        }

        public string Korean
        {
            get
            {
                return _korean;
            }
            set
            {
                _korean = value;
            }
        }

        /// <summary>
        /// 個々の文字列を取り出す際に使う
        /// </summary>
        /// <param name="id">多言語対応の言語設定</param>
        public string GetItem(int id)
        {
            // Stays the result for any language the switch does not match, so unknown ids give ""
            // instead of an error.
            string str = "";
            // The cast does not validate id, so an int that matches none of the four cases below
            // reaches the switch unchanged and falls through to the "" default.
            ZalratoTranslator.LanguageType lkey = (ZalratoTranslator.LanguageType)id;

            switch (lkey)
            {
                case ZalratoTranslator.LanguageType.Japanese:
                    str = Japanese;
                    break;
                case ZalratoTranslator.LanguageType.English:
                    str = English;
                    break;
                case ZalratoTranslator.LanguageType.Chinese:
                    str = Chinese;
                    break;
                case ZalratoTranslator.LanguageType.Korean:
                    str = Korean;
                    break;
            }

            return str;
        }

        /// <summary>
        /// Wordに文字列を設定する際に使用する
        /// </summary>
        /// <param name="type">多言語対応の言語設定</param>
        /// <param name="word">設定する文字列</param>
        public void SetItem(ZalratoTranslator.LanguageType type, string word)
        {
            ZalratoTranslator.LanguageType lkey = type;

            // A type other than the four handled members matches no case, and the call leaves the
            // Word unchanged without any error.
            switch (lkey)
            {
                case ZalratoTranslator.LanguageType.Japanese:
                    Japanese = word;
                    break;
                case ZalratoTranslator.LanguageType.English:
                    English = word;
                    break;
                case ZalratoTranslator.LanguageType.Chinese:
                    Chinese = word;
                    break;
                case ZalratoTranslator.LanguageType.Korean:
                    Korean = word;
                    break;
            }
        }
    }


}
