/*
 * Holds a date-and-time setting that reports itself as not inputable and that Increment leaves
 * unchanged. In an INI file it is split into six integer keys, the key name followed by Year,
 * Month, Day, Hour, Min and Sec, so seconds are the finest part kept. In binary form the whole
 * DateTime goes through BinaryFormatter, and reading accepts only DateTime. Init and the
 * parameterless constructor set it to the current local time.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace JaldaLor
{
    public class ZalratoValueDateTime : ZalratoValueBase
    {
        //--------------------------------------------------------------------
        //値
        protected DateTime m_Value = new DateTime();
        
        //--------------------------------------------------------------------------------------
        //タイトル、初期値を設定するコンストラクタ
        public ZalratoValueDateTime(string title, string appname, string keyname, DateTime init) : base(title, appname, keyname)
        {
            m_Value = init;
        }

        //--------------------------------------------------------------------------------------
        //初期化のみ行うコンストラクタ
        public ZalratoValueDateTime()
        {            
            // Init sets the clock time, so a value made this way holds the moment it was created.
            Init();
        }

        //--------------------------------------------------------------------------------------
        //入力可能な値かを返す
        public override bool IsInputableValue()
        {
            // This type always reports false here.
            return false;
        }
        //--------------------------------------------------------------------------------------
        //値の増加（テストなどで設定値を変更するため）
        public override void Increment()
        {
        }
        //--------------------------------------------------------------------------------------
        //他と値をコピー
        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            // other must be a ZalratoValueDateTime, as the cast result is used without a null
            // check.
            ZalratoValueDateTime val = other as ZalratoValueDateTime;
            m_Value = val.m_Value;
        }

        //--------------------------------------------------------------------------------------
        //初期化
        public override void Init()
        {
            // The reset value is the clock time at the call rather than a fixed value, so two Init
            // calls give different values.
            m_Value = DateTime.Now;
        }

        //--------------------------------------------------------------------------------------
        //今の値の型を返す
        public override Type GetValueType()
        {
            return m_Value.GetType();
        }

        //--------------------------------------------------------------------------------------
        //リミットを設定
        //引数 : なし
        //戻り : なし
        //説明
        public void SetLimit(int max, int min)
        {
        }

        #region 値操作
        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 値(DateTime)
        //説明
        //日時に変換できなければエラーで返して、値は変更しない
        public override bool SetValue(object val)
        {
            try
            {
                // Unboxing accepts only a boxed DateTime; a date string or null throws, and the
                // catch keeps the old value and returns false.
                m_Value = (DateTime)val;
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }
        //--------------------------------------------------------------------------------------
        //値のみ返す
        //引数 : なし
        //戻り : 値(DateTime)
        //説明
        //値のみ返す
        public DateTime GetValue()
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

            // DateTime.ToString uses the current culture's format, so the text differs between
            // cultures.
            ret = m_Value.ToString();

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
            // MemberwiseClone copies the fields; DateTime is a value type, so the clone's value is
            // independent.
            ZalratoValueDateTime ret = (ZalratoValueDateTime)this.MemberwiseClone();
            return ret;
        }
        #endregion
        //--------------------------------------------------------------------------------------
        //iniファイルに書き込み
        public override int WriteIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Each part becomes its own integer key, e.g. key "Start" with a time of 5:06:07 gives
            // StartHour=5, StartMin=6, StartSec=7; milliseconds and DateTimeKind are dropped.
            int ret1 = iniFile.Write(m_AppName, m_KeyName + "Year", m_Value.Year);
            int ret2 = iniFile.Write(m_AppName, m_KeyName + "Month", m_Value.Month);
            int ret3 = iniFile.Write(m_AppName, m_KeyName + "Day", m_Value.Day);
            int ret4 = iniFile.Write(m_AppName, m_KeyName + "Hour", m_Value.Hour);
            int ret5 = iniFile.Write(m_AppName, m_KeyName + "Min", m_Value.Minute);
            int ret6 = iniFile.Write(m_AppName, m_KeyName + "Sec", m_Value.Second);
            // All six writes run even if one fails; any nonzero result makes the whole write
            // return -1.
            if( ret1 == 0 && ret2 == 0 && ret3 == 0 &&
                ret4 == 0 && ret5 == 0 && ret6 == 0)
            {
                return 0;
            }
            return -1;           
        }
        //--------------------------------------------------------------------------------------
        //iniファイルから読み込み
        public override int ReadIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int min = 0;
            int sec = 0;

            // All six reads run, each with its own default text; m_Value changes only if every
            // read returns 0, otherwise the old value stays and -1 is returned.
            int ret1 = iniFile.Read(m_AppName, m_KeyName + "Year", ref year, "2019");
            int ret2 = iniFile.Read(m_AppName, m_KeyName + "Month", ref month, "1");
            int ret3 = iniFile.Read(m_AppName, m_KeyName + "Day", ref day, "1");
            int ret4 = iniFile.Read(m_AppName, m_KeyName + "Hour", ref hour, "0");
            int ret5 = iniFile.Read(m_AppName, m_KeyName + "Min", ref min, "0");
            int ret6 = iniFile.Read(m_AppName, m_KeyName + "Sec", ref sec, "0");
            
            if( ret1 == 0 && ret2 == 0 && ret3 == 0 &&
                ret4 == 0 && ret5 == 0 && ret6 == 0)
            {
                // The DateTime constructor throws for impossible parts, such as Month 13 or Hour
                // 24, and that exception leaves this method.
                m_Value = new DateTime(year, month, day, hour, min, sec);
                return 0;
            }
            return -1;
        }
        //--------------------------------------------------------------------------------------
        //ファイルに書き込み
        public override int WriteBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the DateTime itself is written, so reading must start at the same stream
            // position.
            formatter.Serialize(stream, m_Value);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルから読み込み
        public override int ReadBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder lets only DateTime be created from the stream; any other type stops
            // reading with a SerializationException.
            formatter.Binder = new ValueTypeBinder(typeof(DateTime));
            m_Value = (DateTime)formatter.Deserialize(stream);

            return 0;
        }
    }
}
