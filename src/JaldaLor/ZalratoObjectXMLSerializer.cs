using System.Xml.Serialization;
using System.Windows.Forms;

namespace JaldaLor
{
	/// <summary>
	/// No explicit values are set, so reordering members changes their numbers.
	/// </summary>
	public enum enumSerializeMode
	{
		enImport,
		enExport,
	}
	public enum enumSerializedFormat
	{
		enBinary,
		enDocument,
	}
	/// <summary>
	/// Saves an object to an XML document and loads it back, with System.Xml.Serialization.
	/// extraTypes names the derived types that a list of base objects may hold.
	/// </summary>
	public static class ObjectXMLSerializer<T>
	{
		//保存（0:成功、-1:失敗）
		public static int Save(T obj, string path, params System.Type[] extraTypes)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T), extraTypes);
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8))
				{
					serializer.Serialize(writer, obj);
				}
			}
			catch (System.Exception)
			{
				return -1;
			}
			return 0;
		}

		//読み込み（読めない時は例外）
		public static T Load(string path, params System.Type[] extraTypes)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(T), extraTypes);
			using (System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8))
			{
				return (T)serializer.Deserialize(reader);
			}
		}
	}
}
