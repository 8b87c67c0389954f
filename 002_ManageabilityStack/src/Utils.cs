using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ManageabilityStack
{
    /// <summary>Helpers shared by the stack and the dialogs</summary>
    public static class Utils
    {
        /// <summary>The text without control characters, for titles and labels</summary>
        public static string FilterStr(string text)
        {
            return text == null ? null : Regex.Replace(text, @"\p{Cc}", "");
        }

        /// <summary>As FilterStr, with runs of white space made one space and the ends trimmed</summary>
        public static string FilterStrEx(string text)
        {
            return text == null ? null : Regex.Replace(FilterStr(text), @"\s+", " ").Trim();
        }

        /// <summary>Tells the user that a file could not be read or written, and why</summary>
        public static void FileErrorMessageBox(IWin32Window owner, Exception ex)
        {
            MessageBox.Show(owner, ex.Message, "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static byte[] SerializeBinary(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>The object serialized in the data; null when the data holds none, or holds a type other than those given</summary>
        public static object UnserializeBinary(byte[] data, params Type[] types)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                try
                {
                    return new BinaryFormatter { Binder = new TypesBinder(types) }.Deserialize(stream);
                }
                catch (SerializationException)
                {
                    return null;
                }
            }
        }

        /// <summary>Lets the formatter make only the types given, found by their full names</summary>
        private class TypesBinder : SerializationBinder
        {
            private readonly Type[] types;

            public TypesBinder(Type[] types)
            {
                this.types = types;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in types)
                {
                    if (type.FullName == typeName)
                    {
                        return type;
                    }
                }
                throw new SerializationException(typeName + " is not one of the types this data may hold");
            }
        }

        /// <summary>Puts the value on the clipboard under its type's name</summary>
        public static void SerializeToClipboard(object value, Type type)
        {
            Clipboard.SetData(type.FullName, SerializeBinary(value));
        }

        /// <summary>The value of that type on the clipboard, made of the types given; null when there is none</summary>
        public static object UnSerializeFromClipboard(Type type, params Type[] types)
        {
            byte[] data = Clipboard.GetData(type.FullName) as byte[];
            if (data == null)
            {
                return null;
            }
            object value = UnserializeBinary(data, types);
            return type.IsInstanceOfType(value) ? value : null;
        }

        public static string BytesToHex(byte[] data, int offset, int length)
        {
            StringBuilder hex = new StringBuilder(length * 2);
            for (int i = offset; i < offset + length; i++)
            {
                hex.Append(data[i].ToString("X2"));
            }
            return hex.ToString();
        }
    }
}
