/*
 * Limits BinaryFormatter reading to one given type: any type name in the stream other than that
 * type's full name ends reading with a SerializationException.
 */
using System;
using System.Runtime.Serialization;

namespace JaldaLor
{
    //--------------------------------------------------------------------------------------
    //バイナリ読み込み時に許可する型を限定するバインダ
    public class ValueTypeBinder : SerializationBinder
    {
        private Type _allowedType;

        public ValueTypeBinder(Type allowedType)
        {
            _allowedType = allowedType;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Only the full type name is compared and the assembly name is ignored, so this type
            // name from any assembly maps to the allowed type.
            if (typeName == _allowedType.FullName)
            {
                return _allowedType;
            }
            throw new SerializationException("Unexpected type: " + typeName);
        }
    }
}
