/*
 * Restricts BinaryFormatter deserialization to the one type given at construction, so a stream
 * that holds any other type fails.
 */
using System;
using System.Runtime.Serialization;

namespace JaldaLor
{
	/// <summary>
	/// バイナリ読込時に許可する型を一つに限定する
	/// </summary>
	internal sealed class ZalratoValueBinder : SerializationBinder
	{
		private readonly Type m_Allowed;

		public ZalratoValueBinder(Type allowed)
		{
			m_Allowed = allowed;
		}

		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only the full type name is compared; assemblyName is ignored.
			if (typeName == m_Allowed.FullName)
			{
				return m_Allowed;
			}
			throw new SerializationException("Unexpected type: " + typeName);
		}
	}
}
