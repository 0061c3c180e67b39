/*
 * Defines the common shape of a setting: a display title, an ini section and key, and virtual
 * hooks for copying, range text, increment, setting, resetting and file input and output. The base
 * versions do nothing or report success, so a subclass overrides just what its value type needs.
 * ZalratoString is the text kind: it keeps the current and the initial value, Init restores the
 * initial one, and its ini methods go through ZalratoIniFile with the section and key. The
 * parameterless constructors serve XML loading.
 */
using System;
using System.IO;

namespace JaldaLor
{
    /// <summary>
    /// Base of the setting values. Each value has a title for display and an ini section and key
    /// for its file; the subclasses hold the value itself and override what depends on its type.
    /// </summary>
    [Serializable]
    public class ZalratoValueBase
    {
        //--------------------------------------------------------------------
        //表示名、iniファイルのセクション名とキー名
        protected string m_Title = "";
        /// <summary>
        /// Section name, passed to ZalratoIniFile as app; m_KeyName is the key within it.
        /// </summary>
        protected string m_AppName = "";
        protected string m_KeyName = "";

        //--------------------------------------------------------------------
        //XML読み込み用
        public ZalratoValueBase()
        {
        }

        //--------------------------------------------------------------------
        //表示名、セクション名、キー名を指定
        public ZalratoValueBase(string title, string appname, string keyname)
        {
            m_Title = title;
            m_AppName = appname;
            m_KeyName = keyname;
        }

        //--------------------------------------------------------------------
        //表示名
        public string GetTitle()
        {
            return m_Title;
        }

        //--------------------------------------------------------------------
        //名前のコピー（値は派生クラスでコピー）
        public virtual void CopyValue(ZalratoValueBase other)
        {
            // Copies only the names; overrides call this first and then copy their own values.
            m_Title = other.m_Title;
            m_AppName = other.m_AppName;
            m_KeyName = other.m_KeyName;
        }

        //--------------------------------------------------------------------
        //入力可能な値か
        public virtual bool IsInputableValue()
        {
            return true;
        }

        //--------------------------------------------------------------------
        //値の型
        public virtual Type GetValueType()
        {
            // typeof(object) here; ZalratoString returns typeof(string), which tells callers what
            // SetValue expects.
            return typeof(object);
        }

        //--------------------------------------------------------------------
        //範囲表示用文字列
        public virtual string GetRangeString()
        {
            return "";
        }

        //--------------------------------------------------------------------
        //値の増加
        public virtual void Increment()
        {
        }

        //--------------------------------------------------------------------
        //値の設定（範囲外はfalse）
        public virtual bool SetValue(object val)
        {
            // The base rejects every value, so a subclass without its own SetValue can never be
            // set.
            return false;
        }

        //--------------------------------------------------------------------
        //初期化
        public virtual void Init()
        {
        }

        //--------------------------------------------------------------------
        //iniファイル入出力（0:成功）
        public virtual int WriteIniFile(string filename)
        {
            // The file hooks report 0 without touching the file, so a value with nothing to store
            // still counts as written or read.
            return 0;
        }
        public virtual int ReadIniFile(string filename)
        {
            return 0;
        }

        //--------------------------------------------------------------------
        //バイナリファイル入出力（0:成功）
        public virtual int WriteBynaryFile(FileStream stream)
        {
            return 0;
        }
        public virtual int ReadBynaryFile(FileStream stream)
        {
            return 0;
        }
    }

    /// <summary>
    /// A text setting, edited with GraphicalFormInputText.
    /// </summary>
    [Serializable]
    public class ZalratoString : ZalratoValueBase
    {
        protected string m_Value = "";
        /// <summary>
        /// The value Init returns to and the default used when the ini file lacks the key.
        /// </summary>
        protected string m_ValueInit = "";

        public string String
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public ZalratoString()
        {
        }

        public ZalratoString(string title, string appname, string keyname, string init)
            : base(title, appname, keyname)
        {
            m_Value = init;
            m_ValueInit = init;
        }

        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            // Throws InvalidCastException if other is not a ZalratoString, after the names have
            // already been copied.
            ZalratoString val = (ZalratoString)other;
            m_Value = val.m_Value;
            m_ValueInit = val.m_ValueInit;
        }

        public override void Init()
        {
            m_Value = m_ValueInit;
        }

        public override Type GetValueType()
        {
            return typeof(string);
        }

        public override bool SetValue(object val)
        {
            // Accepts any string, null included; an object of another type makes the cast throw.
            m_Value = (string)val;
            return true;
        }

        public override string ToString()
        {
            return m_Value;
        }

        public override int WriteIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Each call makes a new ZalratoIniFile that re-reads and rewrites the file, returning
            // 0 or -1 from Write.
            return iniFile.Write(m_AppName, m_KeyName, m_Value);
        }

        public override int ReadIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Reads straight into m_Value; a missing file, section or key sets it to m_ValueInit,
            // and the result is always 0.
            return iniFile.Read(m_AppName, m_KeyName, ref m_Value, m_ValueInit);
        }
    }
}
