/*
 * Writes one object of type T to a file with BinaryFormatter and reads it back. Failures come back
 * as a false result or a default value instead of an exception. The stream and formatter fields
 * hold state for one call only and are cleared in each finally block.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;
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
                // FileMode.Create replaces any existing file with the same name.
                stream = File.Open(filename, FileMode.Create, FileAccess.ReadWrite);
                bFormatter = new BinaryFormatter();

                bFormatter.Serialize(stream, t);

                return true;
            }
            catch
            {
                // Any exception, such as an unwritable path or a type not marked serializable,
                // becomes false and the cause is discarded.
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
            // If opening or reading throws, the caller receives this value, which is null for
            // reference types.
            T t=default(T);
            try
            {

                stream = File.Open(filename, FileMode.Open, FileAccess.Read);
                bFormatter = new BinaryFormatter();
                // The binder can map the type names stored in the file to other types before the
                // objects are built.
                bFormatter.Binder = new Obsaro.BindChanger();

                stream.Position = 0;
                // If the file holds an object that is not a T, the cast throws and the catch
                // returns the default.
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
}
