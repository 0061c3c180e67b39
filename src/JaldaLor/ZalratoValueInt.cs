/*
 * Holds one integer setting with inclusive min and max limits and an init value, and saves it as
 * an INI integer or a BinaryFormatter record. SetValue is the only setter that checks the limits.
 * The Value property, SetValueString, Init and the INI read store values without checking them.
 * Increment counts up and wraps to 0 at the max.
 */
using System;

using System.Runtime.Serialization.Formatters.Binary; //for Binary in/out

namespace JaldaLor
{
	[Serializable]
	public class ZalratoValueInt : ZalratoValueBase
	{
		protected int m_Value;
		/// <summary>
		/// Inclusive upper limit for SetValue, and also the modulus used by Increment; the default
		/// constructor leaves it at 0.
		/// </summary>
		protected int m_ValueMax;
		protected int m_ValueMin;
		protected int m_ValueInit;

		public int Value
		{
			set { m_Value = value; }
			get { return m_Value; }
		}

		//=========================================================
		//constructor
		public ZalratoValueInt(string title, string appname, string keyname,
			int max, int min, int init)
			: base(title, appname, keyname)
		{
			m_ValueMax = max;
			m_ValueMin = min;
			m_Value = init;
			m_ValueInit = init;
		}

		//default
		public ZalratoValueInt()
		{
			Init();
		}

		//copy values
		public override void CopyValue(ZalratoValueBase other)
		{
			base.CopyValue(other);

			// other must be a ZalratoValueInt; any other type makes val null, and the next line
			// throws NullReferenceException.
			ZalratoValueInt val = other as ZalratoValueInt;
			this.m_Value = val.m_Value;
			this.m_ValueMax = val.m_ValueMax;
			this.m_ValueMin = val.m_ValueMin;
			this.m_ValueInit = val.m_ValueInit;

			return;
		}

		public override void Increment()
		{
			// For example, with max 10, 8 becomes 9 and 9 becomes 0, since (9+1) % 10 = 0; a max
			// of 0 throws DivideByZeroException.
			m_Value = (m_Value + 1) % m_ValueMax;
		}

		public override void Init()
		{
			// Resets to 0 even when 0 lies outside the limits or differs from m_ValueInit.
			m_Value = 0;
		}

		/// <summary>
		/// 内容物のタイプ
		/// </summary>
		public override Type GetValueType()
		{
			return m_Value.GetType();
		}
		/// <summary>
		/// 数値の範囲セット
		/// </summary>
		public void SetLimit(int max, int min)
		{
			// Arguments come max first, then min, the same order as in the constructor.
			m_ValueMax = max;
			m_ValueMin = min;
			return;
		}
		/// <summary>
		/// 許容最大値を取得
		/// </summary>
		public int GetLimitMax()
		{
			return m_ValueMax;
		}
		/// <summary>
		/// 許容最小値を取得
		/// </summary>
		public int GetLimitMin()
		{
			return m_ValueMin;
		}
		/// <summary>
		/// 値の初期値以外の許容限界を文字列で取得
		/// </summary>
		public override string GetRangeString()
		{
			// For example, min 0 and max 100 give 0～100, joined by a full-width tilde.
			string str = m_ValueMin.ToString() + "～" + m_ValueMax.ToString();
			return str;
		}
		/// <summary>
		/// 値設定
		/// </summary>
		public override bool SetValue(object val)
		{
			// Unboxes directly, so val must be a boxed int; a boxed long or a string throws
			// InvalidCastException.
			int value = (int)val;
			// Both limits are inclusive: with min 0 and max 10, 10 is stored, while 11 returns
			// false and leaves m_Value unchanged.
			if ((value < m_ValueMin) || (value > m_ValueMax))
			{
				return false;
			}
			m_Value = (int)val;
			return true;
		}
		/// <summary>
		/// 　値を取得
		/// </summary>
		public int GetValue()
		{
			return m_Value;
		}
		/// <summary>
		/// 値設定
		/// </summary>
		public void SetValueString(int val)
		{
			m_Value = val;
		}

		//=========================================================
		//	オーバーライド or シャドウ(shadow)
		public override string ToString()
		{
			string str = "";
			str = m_Value.ToString();
			return str;
		}

		public object Clone()
		{
			ZalratoValueInt obj = (ZalratoValueInt)MemberwiseClone();
			return obj;
		}
		public override int WriteIniFile(string filename)
		{
			ZalratoIniFile iniFile = new ZalratoIniFile(filename);
			int ret = iniFile.Write(m_AppName, m_KeyName, m_Value);
			return ret;
		}
		public override int ReadIniFile(string filename)
		{
			ZalratoIniFile iniFile = new ZalratoIniFile(filename);
			// The init value, as decimal text, is passed as the default to the INI read.
			string def = string.Format("{0}", m_ValueInit);
			// Reads straight into m_Value by reference, with no limit check.
			int ret = iniFile.Read(m_AppName, m_KeyName, ref m_Value, def);
			return ret;
		}

		//binare file in/out
		public override int WriteBynaryFile(System.IO.FileStream stream)
		{
			BinaryFormatter bf = new BinaryFormatter();
			// Writes one boxed int; reads from the stream must follow the same order as the
			// writes.
			bf.Serialize(stream, m_Value);
			return 0;
		}

		//binare file in/out
		public override int ReadBynaryFile(System.IO.FileStream stream)
		{
			BinaryFormatter bf = new BinaryFormatter();
			// A record of any type other than System.Int32 makes Deserialize throw
			// SerializationException.
			bf.Binder = new ZalratoValueBinder(typeof(int));
			m_Value = (int)bf.Deserialize(stream);
			return 0;
		}
	}
}
