/*
 * Holds a color setting. It is stored in an INI file as HTML color text and in a binary stream
 * through BinaryFormatter, and on binary reading only the Color type is accepted. Gray is the
 * value when nothing else is given and after Init. CopyValue takes both the current and the
 * initial color from another color value.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace JaldaLor
{
    public class ZalratoValueColor : ZalratoValueBase
    {
        //--------------------------------------------------------------------
        //値
        protected Color m_Value = Color.Gray;
        /// <summary>
        /// Set by the full constructor and copied by CopyValue; Init does not use it and resets to
        /// gray instead.
        /// </summary>
        protected Color m_ValueInit = Color.Gray;
        
        //--------------------------------------------------------------------------------------
        //タイトル、初期値を設定するコンストラクタ
        public ZalratoValueColor(string title, string appname, string keyname, Color init) : base(title, appname, keyname)
        {
            m_Value = init;
            m_ValueInit = init;
        }

        //--------------------------------------------------------------------------------------
        //初期化のみ行うコンストラクタ
        public ZalratoValueColor()
        {            
            // A value made with this constructor starts out gray.
            Init();
        }

        //--------------------------------------------------------------------------------------
        //他と値をコピー
        public override void CopyValue(ZalratoValueBase other)
        {
            base.CopyValue(other);
            // other must be a ZalratoValueColor, as the cast result is used without a null check.
            ZalratoValueColor val = other as ZalratoValueColor;
            m_Value = val.m_Value;
            m_ValueInit = val.m_ValueInit;
        }

        //--------------------------------------------------------------------------------------
        //初期化
        public override void Init()
        {
            m_Value = Color.Gray;
        }

        //--------------------------------------------------------------------------------------
        //今の値の型を返す
        public override Type GetValueType()
        {
            return m_Value.GetType();
        }

        #region 値操作
        //--------------------------------------------------------------------------------------
        //値を設定
        //引数 : 色
        //戻り : 成否
        //説明
        //色に変換できなければエラーで返して、値は変更しない
        public override bool SetValue(object val)
        {
            try
            {
                // The unboxing cast throws for null or any object that is not a boxed Color, such
                // as a color name string; the catch then keeps the old value.
                m_Value = (Color)val;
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
        //戻り : 色
        //説明
        //値のみ返す
        public Color GetValue()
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
        //オブジェクトを複製
        //引数 : なし
        //戻り : オブジェクト(object)
        //説明
        //シリアライズ可能にするのに必要
        //使うときはキャストを忘れないように
        public object Clone()
        {
            ZalratoValueColor ret = (ZalratoValueColor)this.MemberwiseClone();
            return ret;
        }
        #endregion
        //--------------------------------------------------------------------------------------
        //iniファイルに書き込み
        public override int WriteIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // ToHtml writes a known color by name, e.g. "Gray", and others as "#RRGGBB", e.g. red
            // 255, green 0, blue 128 gives "#FF0080"; alpha is not kept.
            string value = ColorTranslator.ToHtml(m_Value);

            int ret = iniFile.Write(m_AppName, m_KeyName,value);
            return ret;           
        }
        //--------------------------------------------------------------------------------------
        //iniファイルから読み込み
        public override int ReadIniFile(string filename)
        {
            ZalratoIniFile iniFile = new ZalratoIniFile(filename);
            // Gray, as HTML text, is passed to Read as the default text.
            string defvalue = ColorTranslator.ToHtml(System.Drawing.Color.Gray);
            string value = "";
            
            int retint = iniFile.Read(m_AppName, m_KeyName, ref value,defvalue);

            // m_Value only changes when Read reports 0; FromHtml turns "#FF0080" or a color name
            // back into a Color.
            if(retint == 0)
            {
                m_Value = ColorTranslator.FromHtml(value);
            }
            
            return retint;
        }
        //--------------------------------------------------------------------------------------
        //ファイルに書き込み
        public override int WriteBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // Only the Color struct goes to the stream, not title or keys, so ReadBynaryFile must
            // be called at the same stream position.
            formatter.Serialize(stream, m_Value);
            return 0;
        }
        //--------------------------------------------------------------------------------------
        //ファイルから読み込み
        public override int ReadBynaryFile(FileStream stream)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder lets only System.Drawing.Color be created from the stream; any other type
            // stops reading with a SerializationException.
            formatter.Binder = new ValueTypeBinder(typeof(System.Drawing.Color));
            m_Value = (System.Drawing.Color)formatter.Deserialize(stream);

            return 0;
        }
    }
}
