/*
 * Holds a choice among a fixed number of options as a 0-based index, with one display text per
 * index. ToString shows the text at the current index, Increment steps the index round within the
 * count, and INI and binary storage keep only the index. SettingMode and StringArray carry
 * XmlIgnore, so XML saving leaves them out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace JaldaLor
{
    [Serializable]
    public class ZalratoValueEnum : ZalratoValueBase
    {
        public enum enSettingMode
        {
            Incliment = 0,
            List = 1,
        }
        [XmlIgnore]
        public enSettingMode SettingMode { get; set; }

        /// <summary>
        /// m_Value is the current index into the display texts; m_ValueNum is the option count at
        /// which Increment wraps.
        /// </summary>
        protected int m_Value = 0;
        protected int m_ValueNum = 0;

        //--------------------------------------------------------------------
        //表示用の文字の配列
        protected List<string> _dispList = new List<string>();
        /// <summary>
        /// ToArray builds a new array, so changing the returned array does not change the texts
        /// held here.
        /// </summary>
        [XmlIgnore]
        public string[] StringArray
        {
            get
            {
                return _dispList.ToArray();
            }
        }
        public int Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }

        }
        //--------------------------------------------------------------------------------------
        //タイトル、数、初期値、表示文字列を設定するコンストラクタ
        public ZalratoValueEnum(string title, string appname, string keyname, int num, int init, List<string> dispList, enSettingMode settingMode = enSettingMode.Incliment) : base(title,appname,keyname)
        {
            // The caller's list is kept by reference, so later changes to it show in ToString; the
            // array constructor below copies the items instead. init is not checked against num.
            m_ValueNum = num;
            m_Value = init;
            _dispList = dispList;
            SettingMode = settingMode;
        }
        //--------------------------------------------------------------------------------------
        //タイトル、数、初期値、表示文字列を設定するコンストラクタ
        public ZalratoValueEnum(string title, string appname, string keyname, int num, int init, string[] dispArray, enSettingMode settingMode = enSettingMode.Incliment) : base(title,appname,keyname)
        {
            m_ValueNum = num;
            m_Value = init;
            _dispList.AddRange(dispArray);
            SettingMode = settingMode;
        }

        //--------------------------------------------------------------------------------------
        //初期化のみ行うコンストラクタ
        public ZalratoValueEnum()
        {            
            Init();
        }
        //--------------------------------------------------------------------------------------
        //他と値をコピー
        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            ZalratoValueEnum val = other as ZalratoValueEnum;
            // SettingMode is not copied, only the index, the count and the texts.
            m_Value = val.m_Value;
            m_ValueNum = val.m_ValueNum;

            // The display texts are copied item by item, so later changes to the other list do not
            // affect this one. They are taken before the clear, as a clone shares this list.
            List<string> dispList = val._dispList.ToList();
            this._dispList.Clear();
            for(int i=0;i< dispList.Count;i++)
            {
                _dispList.Add(dispList[i]);
            }
        }
        //--------------------------------------------------------------------------------------
        //値の増加（テストなどで設定値を変更するため）
        public override void Increment()
        {
            // e.g. with 3 options, index 2 goes to 0. A count of 0, as left by the parameterless
            // constructor, makes the modulo throw DivideByZeroException.
            m_Value = (m_Value + 1) % m_ValueNum;
        }

        //--------------------------------------------------------------------------------------
        //初期化
        public override void Init()
        {
            // Resets to index 0, not to the init value given to the constructor, which is not
            // stored.
            m_Value = 0;
        }

        //--------------------------------------------------------------------------------------
        //今の値の型を返す
        public override Type GetValueType()
        {
            return m_Value.GetType();
        }

        //--------------------------------------------------------------------------------------
        //数を返す
        //引数 : なし
        //戻り : 値(Int)
        public int GetNum()
        {
            return m_ValueNum;
        }
        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値(Int)
        //戻り : 成否(bool)
        public override bool SetValue(object val)
        {
            // Any int is taken without a check against the count; a value that is not a boxed int
            // throws.
            m_Value = (int)val;
            return true;
        }
        //--------------------------------------------------------------------------------------
        //値のみ返す
        public int GetValue()
        {
            return m_Value;
        }
        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値
        public void SetValueString(int val)
        {
            // Assigns the index directly, with no range check.
            m_Value = val;
        }
        //--------------------------------------------------------------------------------------
        //文字列（値のみ）に変換して返す
        //引数 : なし
        //戻り : 値(text)
        //説明
        public override string ToString()
        {
            string ret = "";

            // The index is used as is, so a value outside the text list, such as -1 or the count,
            // throws ArgumentOutOfRangeException.
            ret = _dispList[m_Value];

            return ret;
        }
        //--------------------------------------------------------------------------------------
        //オブジェクトを複製
        //引数 : なし
        //戻り : オブジェクト(object)
        //説明
        //シリアライズ可能にするのに必要
        //使うときはキャストを忘れないように
        public object Clone()
        {
            // The clone shares the same _dispList object with this one.
            ZalratoValueEnum ret = (ZalratoValueEnum)this.MemberwiseClone();
            return ret;
        }
        //--------------------------------------------------------------------------------------
        //iniファイルに書き込み
        public override int WriteIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Only the index is stored, not the text.
            int ret = iniFile.Write(m_AppName, m_KeyName, m_Value);
            return ret;           
        }
        //--------------------------------------------------------------------------------------
        //iniファイルから読み込み
        public override int ReadIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // The index is read straight into m_Value, with "0" as the default text.
            int retint = iniFile.Read(m_AppName, m_KeyName, ref m_Value, "0");
            return retint;
        }
        //--------------------------------------------------------------------------------------
        //ファイルに書き込み
        public override int WriteBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the index is written, so reading must start at the same stream position.
            formatter.Serialize(stream, m_Value);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルから読み込み
        public override int ReadBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder lets only int be created from the stream; any other type stops reading
            // with a SerializationException.
            formatter.Binder = new ValueTypeBinder(typeof(int));
            m_Value = (int)formatter.Deserialize(stream);

            return 0;
        }
    }
}
