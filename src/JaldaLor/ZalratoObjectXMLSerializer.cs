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
}
