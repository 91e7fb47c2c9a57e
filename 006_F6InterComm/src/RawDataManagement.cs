using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Diagnostics;

namespace F6InterComm
{
    /// <summary>
    /// Static helpers that move fixed-layout device messages between byte arrays and marshalled
    /// structs, swap their byte order and log their fields.
    /// </summary>
    public sealed class RawDataManagement
    {
        /// <summary>
        /// Private constructor so the class is never instantiated; every member is static.
        /// </summary>
        private RawDataManagement()
        {
        }

        /// <summary>
        /// Serializes struct into array of bytes
        /// </summary>
        /// <param name="instanceToSerialize">struct instance to serialize</param>
        /// <returns>struct instance as an array of bytes</returns>
        public static byte[] RawSerialize(object instanceToSerialize)
        {
            // Marshal.SizeOf uses the marshalled layout, not the managed one, so the array length
            // follows the struct's StructLayout and MarshalAs attributes.
            int rawsize = Marshal.SizeOf(instanceToSerialize);
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
            // structure whose references would need releasing.
            Marshal.StructureToPtr(instanceToSerialize, buffer, false);
            byte[] rawDatas = new byte[rawsize];
            Marshal.Copy(buffer, rawDatas, 0, rawsize);
            // The unmanaged buffer is freed only on the normal path; an exception from
            // StructureToPtr or Copy leaves it allocated.
            Marshal.FreeHGlobal(buffer);
            return rawDatas;
        }

        /// <summary>
        /// Serializes array of bytes into a struct
        /// </summary>
        /// <param name="rawData">array of bytes to serialize</param>
        /// <param name="typeToCreate">type of struct to create</param>
        /// <returns>struct instance</returns>
        public static object RawDeserialize(byte[] rawData, Type typeToCreate)
        {
            // The buffer is always sized for the full struct so PtrToStructure never reads past
            // it, even when fewer bytes arrive.
            int rawsize = Marshal.SizeOf(typeToCreate);
            int size = rawsize;

            // protect against buffer overruns
            if (rawsize > rawData.Length)
            {
                // A short message copies only the bytes present; the buffer is zeroed first,
                // so fields past the received data read as zero.
                size = rawData.Length;
            }   

            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            Marshal.Copy(new byte[rawsize], 0, buffer, rawsize);
            Marshal.Copy(rawData, 0, buffer, size);
            // Returns a boxed copy; callers cast to the struct type they passed in typeToCreate.
            object retobj = Marshal.PtrToStructure(buffer, typeToCreate);
            Marshal.FreeHGlobal(buffer);
            return retobj;
        }

        /// <summary>
        /// Reverses the byte order of every 16, 32 and 64 bit integer field and of ushort and short
        /// array fields, in place through reflection. Other field types, including byte arrays and
        /// 32 or 64 bit arrays, are left as they are. Applying it twice restores the original
        /// values.
        /// </summary>
        public static object EndianFlip(object instanceToFlip)
        {
            string strFieldType;

            // Retrieve type information from the object.
            Type type = instanceToFlip.GetType();

            // Retrieve array of fields.
            FieldInfo[] fieldInfo = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            // iterate through all of the fields in the class
            for (int ixField = fieldInfo.GetLowerBound(0); ixField <= fieldInfo.GetUpperBound(0); ixField++)
            {
                // get the field type
                strFieldType = fieldInfo[ixField].FieldType.FullName;

                // check the type
                if (strFieldType == "System.UInt16[]" || strFieldType == typeof(ushort[]).FullName)
                {
                    // get the field
                    UInt16[] shortArray = (UInt16[])fieldInfo[ixField].GetValue(instanceToFlip);

                    // iterate through each value in the array
                    UInt16 indexShortTemp;
                    // Arrays are reference types, so the elements are changed in place; the
                    // SetValue after the loop stores the same array back.
                    for (int ixValue = shortArray.GetLowerBound(0); ixValue <= shortArray.GetUpperBound(0); ixValue++)
                    {
                        // get the value
                        indexShortTemp = (UInt16)shortArray.GetValue(ixValue);

                        // perform the endian switch
                        indexShortTemp = (UInt16)(((indexShortTemp & 0xFF) << 8) + ((indexShortTemp & 0xFF00) >> 8));

                        // set the flipped value
                        shortArray.SetValue(indexShortTemp, ixValue);
                    }

                    // set the resulting field value
                    fieldInfo[ixField].SetValue(instanceToFlip, shortArray);
                }
                else if (strFieldType == "System.Int16[]" || strFieldType == typeof(short[]).FullName)
                {
                    // get the field
                    Int16[] shortArray = (Int16[])fieldInfo[ixField].GetValue(instanceToFlip);

                    // iterate through each value in the array
                    Int16 indexShortTemp;
                    // For a short value of -2 (0xFFFE) the masks work on the int promotion: (0xFE
                    // << 8) + 0xFF gives 0xFEFF, which the cast turns into -257.
                    for (int ixValue = shortArray.GetLowerBound(0); ixValue <= shortArray.GetUpperBound(0); ixValue++)
                    {
                        // get the value
                        indexShortTemp = (Int16)shortArray.GetValue(ixValue);

                        // perform the endian switch
                        indexShortTemp = (Int16)(((indexShortTemp & 0xFF) << 8) + ((indexShortTemp & 0xFF00) >> 8));

                        // set the flipped value
                        shortArray.SetValue(indexShortTemp, ixValue);
                    }

                    // set the resulting field value
                    fieldInfo[ixField].SetValue(instanceToFlip, shortArray);
                }
                else if (strFieldType == "System.UInt16" || strFieldType == typeof(ushort).FullName)
                {
                    // get the value
                    UInt16 shortValue = (UInt16)fieldInfo[ixField].GetValue(instanceToFlip);

                    // perform the endian switch
                    shortValue = (UInt16)(((shortValue & 0xFF) << 8) + ((shortValue & 0xFF00) >> 8));

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, shortValue);
                }
                else if (strFieldType == "System.Int16" || strFieldType == typeof(short).FullName)
                {
                    // get the value
                    Int16 shortValue = (Int16)fieldInfo[ixField].GetValue(instanceToFlip);

                    // perform the endian switch
                    shortValue = (Int16)(((shortValue & 0xFF) << 8) + ((shortValue & 0xFF00) >> 8));

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, shortValue);
                }
                else if (strFieldType == "System.UInt32" || strFieldType == typeof(uint).FullName)
                {
                    // get the value
                    UInt32 intValue = (UInt32)fieldInfo[ixField].GetValue(instanceToFlip);

                    // perform the endian switch
                    intValue = ((intValue & 0xFF) << 24) + ((intValue & 0xFF00) << 8) + ((intValue & 0xFF0000) >> 8) + ((intValue & 0xFF000000) >> 24);

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, intValue);
                }
                else if (strFieldType == "System.Int32" || strFieldType == typeof(int).FullName)
                {
                    // get the value
                    Int32 intValue = (Int32)fieldInfo[ixField].GetValue(instanceToFlip);

                    // perform the endian switch
                    intValue = (Int32)(((intValue & 0xFF) << 24) + ((intValue & 0xFF00) << 8) + ((intValue & 0xFF0000) >> 8) + ((intValue & 0xFF000000) >> 24));

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, intValue);
                }
                else if (strFieldType == "System.UInt64" || strFieldType == typeof(ulong).FullName)
                {
                    // get the value
                    UInt64 longValue = (UInt64)fieldInfo[ixField].GetValue(instanceToFlip);

                    // perform the endian switch
                    longValue =
                        ((longValue & 0xFF) << 56) +
                        ((longValue & 0xFF00) << 40) +
                        ((longValue & 0xFF0000) << 24) +
                        ((longValue & 0xFF000000) << 8) +
                        ((longValue & 0xFF00000000) >> 8) +
                        ((longValue & 0xFF0000000000) >> 24) +
                        ((longValue & 0xFF000000000000) >> 40) +
                        ((longValue & 0xFF00000000000000) >> 56);

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, longValue);
                }
                else if (strFieldType == "System.Int64" || strFieldType == typeof(long).FullName)
                {
                    // get the value
                    Int64 longValue = (Int64)fieldInfo[ixField].GetValue(instanceToFlip);

                    // hack: convert the value to unsigned
                    UInt64 ulongValue = (UInt64)longValue;
                    
                    // perform the endian switch
                    ulongValue =
                        ((ulongValue & 0xFF) << 56) +
                        ((ulongValue & 0xFF00) << 40) +
                        ((ulongValue & 0xFF0000) << 24) +
                        ((ulongValue & 0xFF000000) << 8) +
                        ((ulongValue & 0xFF00000000) >> 8) +
                        ((ulongValue & 0xFF0000000000) >> 24) +
                        ((ulongValue & 0xFF000000000000) >> 40) +
                        ((ulongValue & 0xFF00000000000000) >> 56);

                    // convert the value back to signed
                    longValue = (Int64)ulongValue;

                    // set the result
                    fieldInfo[ixField].SetValue(instanceToFlip, longValue);
                }
            }

            // For a boxed struct the changes are made on the box itself, so callers must use the
            // returned object rather than the variable they passed in.
            return instanceToFlip;
        }

        /// <summary>
        /// This function iterates through all the fields of a class instance
        /// and logs their results using log4net.
        /// </summary>
        /// <param name="instanceToLog">class instance to log</param>
        public static void LogFields(object instanceToLog)
        {
            // Writes one debug line per field, including static and private ones, through the log
            // of RawDataManagement.
            string strFieldType;
            string strFieldName;
            string strFieldValue;
            StringBuilder builder;

            // Retrieve type information from the object.
            Type type = instanceToLog.GetType();

            // Retrieve array of fields.
            FieldInfo[] fieldInfo = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            // iterate through all of the fields
            for (int ixField = fieldInfo.GetLowerBound(0); ixField <= fieldInfo.GetUpperBound(0); ixField++)
            {
                // get the field type
                strFieldType = fieldInfo[ixField].FieldType.FullName;

                // get the field name
                strFieldName = fieldInfo[ixField].Name;

                // get the field value as string
                strFieldValue = Convert.ToString(fieldInfo[ixField].GetValue(instanceToLog));

                // create a string buffer to hold the field values
                builder = new StringBuilder(512);

                // format the field info
                if (strFieldType != "System.Byte[]" && 
                    strFieldType != typeof(byte[]).FullName)
                {
                    // Every field except a byte array prints its ToString value, and integer
                    // fields then add a hex form; a ushort of 4660 logs "System.UInt16 : name =
                    // 4660 0x1234".
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1} = {2}", strFieldType, strFieldName, strFieldValue);
                }
                else
                {
                    // Byte arrays skip ToString, which would only print the type name; their
                    // content is written as hex below.
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} : {1} = ", strFieldType, strFieldName);
                }

                // check the type
                if (strFieldType == "System.Byte" ||
                    strFieldType == typeof(byte).FullName)
                {
                    // X2, X4, X8 and X16 pad to the full width of the type, so a byte of 10 logs
                    // as 0x0A.
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X2}", fieldInfo[ixField].GetValue(instanceToLog));       
                }
                else if (strFieldType == "System.UInt16" ||
                    strFieldType == typeof(ushort).FullName)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X4}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.Int16" ||
                    strFieldType == typeof(short).FullName)
                {
                    // Negative values print in two's complement; a short of -1 logs as 0xFFFF.
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X4}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.UInt32" ||
                    strFieldType == typeof(uint).FullName)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X8}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.Int32" ||
                    strFieldType == typeof(int).FullName)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X8}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.UInt64" ||
                    strFieldType == typeof(ulong).FullName)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X16}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.Int64" ||
                    strFieldType == typeof(long).FullName)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, " 0x{0:X16}", fieldInfo[ixField].GetValue(instanceToLog));
                }
                else if (strFieldType == "System.Byte[]" ||
                    strFieldType == typeof(byte[]).FullName)
                {
                    // A null byte-array field is logged as an empty array.
                    byte[] rgbByteValue = (byte[])fieldInfo[ixField].GetValue(instanceToLog) ?? new byte[0];
                    builder.AppendFormat(" 0x");
                    foreach (byte octet in rgbByteValue)
                    {
                        builder.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}", octet);
                    }
                    // For bytes 0x41 0x00 0x2D the line ends " 0x41002D A.": the zero byte is
                    // dropped and the dash becomes a dot.
                    builder.AppendFormat(CultureInfo.InvariantCulture, " {0}", ByteArrayToPrintableString(rgbByteValue));
                }
                
                // log the field info
                log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
                // The logger is looked up once per field; nothing is written unless log4net debug
                // output is enabled for this type.
                log.Debug(builder.ToString());
            }
        }

        // convert from byte array to string
        public static string ByteArrayToString(byte[] byteArray)
        {
            // Each non-zero byte becomes the char with the same code, so bytes above 0x7F map to
            // Latin-1 code points rather than being decoded as ASCII.
            StringBuilder builder = new StringBuilder(byteArray.Length);
            foreach (byte value in byteArray)
            {
                // Zero bytes are skipped wherever they occur, not only at the end, so embedded
                // nulls join the text around them.
                if (value != 0)
                {
                    builder.Append((char)value);
                }
            }
            return builder.ToString();
        }

        // convert from string to byte array
        public static byte[] StringToByteArray(string stringValue)
        {
            if (stringValue == null)
            {
                return null;
            }
            else
            {
                // Characters outside ASCII are encoded as '?'.
                return ASCIIEncoding.ASCII.GetBytes(stringValue);
            }
        }

        // convert from string to byte array
        public static byte[] StringCopyToByteArray(string stringValue, int length)
        {
            // The result always has exactly length bytes; a shorter string is padded with zero
            // bytes, and a null string gives all zeros.
            byte[] newByteArray = new byte[length];
            if (stringValue != null)
            {
                // A string longer than length makes GetBytes throw an ArgumentException rather
                // than truncating it.
                System.Text.ASCIIEncoding.ASCII.GetBytes(stringValue, 0, stringValue.Length, newByteArray, 0);
            }
            return newByteArray;
        }

        // convert array of bytes to printable string
        public static string ByteArrayToPrintableString(byte[] byteArray)
        {
            // convert from byte array to string
            string strName = ByteArrayToString(byteArray);

            // remove all non alpha characters
            string replace = @"[^a-zA-Z\d]";
            // Each character that is not an ASCII letter or digit becomes one dot, so the output
            // has the same length as ByteArrayToString.
            strName = System.Text.RegularExpressions.Regex.Replace(strName, replace, ".");

            return strName;
        }

        /// <summary>
        /// Reads a field by exact name through reflection, including private and static fields;
        /// throws InvalidOperationException after logging it when no field matches.
        /// </summary>
        public static object GetFieldValue(object instance, string fieldName)
        {
            object ret;
            Type type = instance.GetType();
            FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (field != null)
            {
                ret = field.GetValue(instance);
            }
            else
            {
                // field not found
                string strErrorMessage = "Error";
                // The exception is logged before it is thrown, so it appears in the log even if a
                // caller catches it.
                InvalidOperationException ex = new InvalidOperationException(strErrorMessage);
                log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
                log.Error(ex.ToString());
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// This function takes a an array of bytes that was received and puts 
        /// it into a structure of the specified type.  Byteflips the resulting field
        /// values as appropriate.
        /// </summary>
        /// <param name="rawData">array of bytes to structure</param>
        /// <param name="typeToCreate">type of structure to create</param>
        /// <returns>object instance of the structure</returns>
        public static object ExtractStructure(byte[] rawData, Type typeToCreate)
        {
            // put returned data into class
            object ret = RawDataManagement.RawDeserialize(rawData, typeToCreate);

            // endian flip as needed
            ret = RawDataManagement.EndianFlip(ret);

            // log the result
            RawDataManagement.LogFields(ret);

            // The order matters: the flip needs the filled struct, and logging after the flip
            // shows the values in host order.
            return ret;
        }
        
        /// <summary>
        /// Serialize the System.Drawing.Color struct.
        /// </summary>
        /// <param name="color">color to serialize</param>
        /// <returns>serialization of the color struct</returns>
        public static String SerializeColor(Color color)
        {
            // Writes "A:R:G:B" in decimal, for example opaque red gives "255:255:0:0".
            return String.Format("{0}:{1}:{2}:{3}", color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Deserialize the System.Drawing.Color struct.
        /// </summary>
        /// <param name="color">the serialized color</param>
        /// <returns>the deserialized color</returns>
        public static Color DeserializeColor(String color)
        {
            // Null input or a string without exactly four parts yields opaque white.
            byte alpha = 255;
            byte red = 255;
            byte green = 255;
            byte blue = 255;
            if (color != null)
            {
                String[] values = color.Split(':');
                if (values.Length == 4)
                {
                    // With four parts, each must parse as 0 to 255 or Byte.Parse throws; it also
                    // uses the current culture.
                    alpha = Byte.Parse(values[0]);
                    red = Byte.Parse(values[1]);
                    green = Byte.Parse(values[2]);
                    blue = Byte.Parse(values[3]);
                }
            }

            // Color.FromArgb gives an unnamed colour, so named colours such as Color.Red do not
            // compare equal after a round trip.
            return Color.FromArgb(alpha, red, green, blue);
        }
    }
}
