/*
 * Holds one boolean setting, together with the title, INI section and key passed to the base. It
 * saves the setting as a 0/1 integer in an INI file or as a BinaryFormatter record. Init always
 * resets the value to false, while ReadIniFile builds its default from the value given at
 * construction. Increment toggles the value.
 */
using System;

using System.Runtime.Serialization.Formatters.Binary; //for Binary in/out

namespace JaldaLor
{
	[Serializable]
	public class ZalratoValueBool : ZalratoValueBase
	{
		protected bool m_Value;
		/// <summary>
		/// The construction value; only ReadIniFile and CopyValue read it.
		/// </summary>
		protected bool m_ValueInit;

		public bool Value
		{
			set { m_Value = value; }
			get { return m_Value; }
		}

		//=========================================================
		//constructor
		public ZalratoValueBool(string title, string appname, string keyname,
			 bool init = false)
			: base(title, appname, keyname)
		{
			m_Value = init;
			m_ValueInit = init;
		}

		//default
		public ZalratoValueBool()
		{
			Init();
		}

		//copy values
		public override void CopyValue(ZalratoValueBase other)
		{
			base.CopyValue(other);

			// other must be a ZalratoValueBool; any other type makes val null, and the next line
			// throws NullReferenceException.
			ZalratoValueBool val = other as ZalratoValueBool;
			this.m_Value = val.m_Value;
			this.m_ValueInit = val.m_ValueInit;

			return;
		}
		public override void Init()
		{
			// Resets to false, not to m_ValueInit.
			m_Value = false;
		}
		public override bool IsInputableValue()
		{
			return true;
		}
		/// <summary>
		/// 内容物のタイプ
		/// </summary>
		public override Type GetValueType()
		{
			return m_Value.GetType();
		}
		/// <summary>
		/// 値の初期値以外の許容限界を文字列で取得
		/// </summary>
		public override string GetRangeString()
		{
			// A bool has no min or max, so the range text is empty.
			string str = "";
			return str;
		}

		/// <summary>
		/// 値設定
		/// </summary>
		public void SetValue(bool val)
		{
			m_Value = val;
		}

		public override void Increment()
		{
			if (m_Value == true)
			{
				m_Value = false;
			}
			else
			{
				m_Value = true;
			}
		}

		/// <summary>
		/// 　値を取得
		/// </summary>
		public bool GetValue()
		{
			return m_Value;
		}
		/// <summary>
		/// 値設定
		/// </summary>
		public void SetValueString(bool val)
		{
			m_Value = val;
		}

		//=========================================================
		//	オーバーライド or シャドウ(shadow)
		public override string ToString()
		{
			string str = "";
			// Lowercase text, unlike bool.ToString(), which gives True or False.
			if (m_Value == true)
			{
				str = "true";
			}
			else
			{
				str = "false";
			}
			return str;
		}

		public object Clone()
		{
			ZalratoValueBool obj = (ZalratoValueBool)MemberwiseClone();
			return obj;
		}
		public override int WriteIniFile(string filename)
		{
			ZalratoIniFile iniFile = new ZalratoIniFile(filename);
			// Stored as 1 for true and 0 for false.
			int bln = m_Value ? 1 : 0;
			int ret = iniFile.Write(m_AppName, m_KeyName, bln);
			return ret;
		}
		public override int ReadIniFile(string filename)
		{
			ZalratoIniFile iniFile = new ZalratoIniFile(filename);
			string def = m_ValueInit ? "1" : "0";
			int tmp = 0;
			int ret = iniFile.Read(m_AppName, m_KeyName, ref tmp, def);
			// Only exactly 1 reads as true; a stored 2, for example, gives false.
			m_Value = (tmp == 1);
			return ret;
		}

		//binare file in/out
		public override int WriteBynaryFile(System.IO.FileStream stream)
		{
			// Writes one boxed bool; reads from the stream must follow the same order as the
			// writes.
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(stream, m_Value);
			return 0;
		}

		//binare file in/out
		public override int ReadBynaryFile(System.IO.FileStream stream)
		{
			BinaryFormatter bf = new BinaryFormatter();
			// Any record whose type name is not System.Boolean makes Deserialize throw
			// SerializationException.
			bf.Binder = new ZalratoValueBinder(typeof(bool));
			m_Value = (bool)bf.Deserialize(stream);
			return 0;
		}
	}
}
