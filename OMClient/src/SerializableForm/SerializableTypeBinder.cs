using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace OMClient.SerializableForm
{
    /// <summary>
    /// Lets a BinaryFormatter read a diagram, overview or analysis file only as the types that
    /// such a file holds: those of the client and of ZallaLin, enums, primitives, strings, dates,
    /// times, colours, sizes and rectangles, and arrays, lists and dictionaries of them. Any other
    /// type ends the read with a SerializationException before an object of it is made.
    /// </summary>
    internal class SerializableTypeBinder : SerializationBinder
    {
        public override Type BindToType(string sAssemblyName, string sTypeName)
        {
            Type type = Type.GetType(sTypeName + ", " + sAssemblyName);
            if (type == null || !IsFileType(type))
            {
                throw new SerializationException(String.Format("The file holds the type {0}, which is not part of a saved view.", sTypeName));
            }
            return type;
        }

        private static bool IsFileType(Type type)
        {
            if (type.IsArray)
            {
                return IsFileType(type.GetElementType());
            }
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                // the dictionary's default comparer of its keys is written with it
                return (definition == typeof(List<>) || definition == typeof(Dictionary<,>) || definition == typeof(KeyValuePair<,>) ||
                        definition == EqualityComparer<string>.Default.GetType().GetGenericTypeDefinition()) &&
                    type.GetGenericArguments().All(IsFileType);
            }
            return type.IsEnum || type.IsPrimitive || type == typeof(String) || type == typeof(DateTime) || type == typeof(TimeSpan) ||
                type == typeof(Decimal) || type == typeof(Color) || type == typeof(Size) || type == typeof(Rectangle) ||
                type.Assembly == typeof(SerializableTypeBinder).Assembly || type.Assembly == typeof(ZallaLin.Forms.SerializableNode).Assembly;
        }
    }
}
