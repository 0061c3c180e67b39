/*
 * Holds a numeric setting with an initial value and an inclusive range. SetValue rejects numbers
 * outside min..max, while the Value property and INI and binary reading assign without a range
 * check. INI reading passes the initial value as default text to the shared INI helper, and binary
 * form is a bare double that is read back only as a double.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace JaldaLor
{
    [Serializable]
    public class ZalratoValueDouble : ZalratoValueBase
    {
        //--------------------------------------------------------------------
        //値
        protected double m_Value = 0;
        /// <summary>
        /// With the parameterless constructor both limits stay 0, so SetValue then accepts only 0.
        /// </summary>
        protected double m_ValueMax = 0;
        protected double m_ValueMin = 0;
        protected double m_ValueInit = 0;

        public double Value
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

        //--------------------------------------------------------------------
        //最大値・最小値、初期値など指定せずの利用
        public ZalratoValueDouble()
        {
            m_Value = 0;
            m_ValueMax = 0;
            m_ValueMin = 0;
        }
        //--------------------------------------------------------------------
        //最大値・最小値、初期値など指定しての利用
        public ZalratoValueDouble(string title, string appname, string keyname, double max, double min, double init) : base(title,appname,keyname)
        {
            m_Title = title;
            m_AppName = appname;
            m_KeyName = keyname;
            m_Value = init;
            m_ValueInit = init;
            m_ValueMax = max;
            m_ValueMin = min;
        }
        //--------------------------------------------------------------------
        //値の初期化
        public override void Init()
        {
            // Goes back to the initial value given to the full constructor, or 0 for the
            // parameterless one.
            m_Value = m_ValueInit;
        }

        //--------------------------------------------------------------------
        public object Clone()
        {
            // MemberwiseClone copies all fields, including the range and initial value.
            ZalratoValueDouble ret = (ZalratoValueDouble)this.MemberwiseClone();
            return ret;
        }

        //--------------------------------------------------------------------------------------
        //他と値をコピー
        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            // m_ValueInit is not copied, so after a copy Init still restores this object's own
            // initial value.
            ZalratoValueDouble val = other as ZalratoValueDouble;
            m_Value = val.m_Value;
            m_ValueMax = val.m_ValueMax;
            m_ValueMin = val.m_ValueMin;
        }
        #region 値操作
        //--------------------------------------------------------------------------------------
        //iniファイルに書き込み
        public override int WriteIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Reports 0 whatever Write returns.
            iniFile.Write(m_AppName, m_KeyName,m_Value);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //iniファイルから読み込み
        public override int ReadIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // The initial value becomes the default text, e.g. 1.5 gives "1.5"; string.Format uses
            // the current culture, so the decimal mark follows it.
            string defvalueStr = string.Format("{0}", m_ValueInit);
            // Read writes straight into m_Value through ref, without the range check of SetValue,
            // and 0 is reported whatever Read returns.
            iniFile.Read(m_AppName, m_KeyName, ref m_Value, defvalueStr);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルに書き込み
        public override int WriteBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the double is written, so reading must start at the same stream position.
            formatter.Serialize(stream, m_Value);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルから読み込み
        public override int ReadBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder lets only double be created from the stream; any other type stops reading
            // with a SerializationException.
            formatter.Binder = new ValueTypeBinder(typeof(double));
            m_Value = (double)formatter.Deserialize(stream);

            return 0;
        }
        //--------------------------------------------------------------------------------------
        //範囲表示用文字列の生成
        //戻り値：表示用文字列
        public override string GetRangeString()
        {
            // e.g. min 0 and max 100 give "0～100", joined by a full-width wave dash.
            return m_ValueMin.ToString() + "～" + m_ValueMax.ToString();
        }
        //--------------------------------------------------------------------------------------
        //値のみ返す
        public double GetValue()
        {
            return m_Value;
        }
        //--------------------------------------------------------------------------------------
        //文字列（値のみ）に変換して返す
        //引数 : なし
        //戻り : 値(text)
        //説明
        public override string ToString()
        {
            string ret = "";

            ret = m_Value.ToString();

            return ret;
        }
        //--------------------------------------------------------------------------------------
        //今の値の型を返す
        public override Type GetValueType()
        {
            return m_Value.GetType();
        }

        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値(double)
        //戻り : 成否(bool)
        //説明
        //最大値・最小値の外だったら「false」を返す
        public override bool SetValue(object val)
        {
            // val must be a boxed double; a boxed int or null makes this cast throw rather than
            // return false. With min 0 and max 10, 10.0 is accepted as the bounds are inclusive,
            // and 10.5 returns false with the value unchanged.
            double value = (double)val;
            if( value 
                < m_ValueMin ||
                value > m_ValueMax)
            {
                return false;
            }
            m_Value = (double)val;
            return true;
        }
        #endregion
    }
}
