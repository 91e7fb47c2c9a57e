using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace IED_Config_Tool
{
    class Serializer<T>
    {
        Stream stream;
        BinaryFormatter bFormatter;

        public Serializer()
        {

        }
        public bool Serialize(string filename, T t)
        {
            try
            {
                stream = File.Open(filename, FileMode.Create, FileAccess.ReadWrite);
                bFormatter = new BinaryFormatter();

                bFormatter.Serialize(stream, t);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (bFormatter != null)
                {
                    bFormatter = null;
                }
            }

        }
        public T DeSerialize(string filename)
        {
            T t=default(T);
            try
            {

                stream = File.Open(filename, FileMode.Open, FileAccess.Read);
                bFormatter = new BinaryFormatter();
                bFormatter.Binder = new SavedFileBinder();

                stream.Position = 0;
                t = (T)bFormatter.Deserialize(stream);
                stream.Close();

                return (T)t;

            }
            catch (Exception)
            {

                return (T)t;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }
                if (bFormatter != null)
                {
                    bFormatter = null;
                }
            }
        }

    }

    /// <summary>
    /// Allow-list binder for the saved project and preference files: only this program's own
    /// types, the mscorlib collections (of object too, whose items are bound one by one) and
    /// plain values they hold and the drawing structs are built; any other type raises
    /// SerializationException, which DeSerialize handles as a bad file.
    /// </summary>
    class SavedFileBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed: " + typeName);
            }
            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsGenericType)
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                type = type.GetGenericTypeDefinition();
            }
            if (type.Assembly == typeof(SavedFileBinder).Assembly)
            {
                return true;
            }
            if (type.Assembly == typeof(System.Drawing.Color).Assembly)
            {
                return type.IsValueType;
            }
            return type.Assembly == typeof(object).Assembly
                && (type == typeof(object) || type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || type == typeof(Nullable<>)
                    || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections");
        }
    }
}
