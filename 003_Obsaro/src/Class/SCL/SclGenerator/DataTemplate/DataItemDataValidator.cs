/*
 * Checks whether a text value is acceptable for a named basic data type before it is used.
 * ValidateDaValue parses the type name into BasicTypeEnum and sends the value to one private Check
 * helper per type group. Each helper first rejects null or empty text through checkValueaEmpty,
 * then applies its own pattern, length or parse rule. The numeric helpers hand the parsed number
 * back by ref so the caller can apply the range for the exact width. When the static
 * SCLGenerator.m_ValidateData flag is off, every value is accepted and nothing is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    public class DataItemDataValidator
    {
        /// <summary>
        /// 验证DA的数据，实际根据不同类型进行验证
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bType"></param>
        /// <returns></returns>
        public static bool ValidateDaValue(string value, string bType, bool IsEdition2)
        {
            // With validation switched off, the method returns before Enum.Parse, so an unknown
            // type name cannot throw on this path.
            if (!SCLGenerator.m_ValidateData)
            {
                return true;
            }

            // Parsing ignores letter case, so "int8u" and "INT8U" select the same branch; a name
            // that is not a BasicTypeEnum member makes Enum.Parse throw ArgumentException instead
            // of returning false.
            BasicTypeEnum tpenum = (BasicTypeEnum)Enum.Parse(typeof(BasicTypeEnum), bType, true);
            int i = 0;
            uint ref1 = 0;
            switch (tpenum)
            {
                case BasicTypeEnum.BOOLEAN:
                    if (!CheckBoolVal(value))
                    {
                        return false;
                    }
                    break;
                // The shared helper only proves the text is a 32-bit integer; the width is
                // enforced here, e.g. "200" parses to 200, which is above 127, so it is rejected.
                case BasicTypeEnum.INT8:
                    if (!CheckIsInt(value, ref i))
                    {
                        return false;
                    }
                    if (i < -128 || i > 127)
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.INT16:
                    if (!CheckIsInt(value, ref i))
                    {
                        return false;
                    }
                    if (i < -32768 || i > 32767)
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.INT32:
                    if (!CheckIsInt(value, ref i))
                    {
                        return false;
                    }
                    if (i < -2147483648 || i > 2147483647)
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.INT128:
                    if (!CheckIsInt(value, ref i))
                    {
                        return false;
                    }
                    break;
                // Unsigned widths work the same way through ref1, e.g. "256" parses but is over
                // 255 and fails, while "-1" already fails inside CheckIsUInt.
                case BasicTypeEnum.INT8U:
                    if (!CheckIsUInt(value, ref ref1))
                    {
                        return false;
                    }
                    if (ref1 > 255)
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.INT16U:
                    if (!CheckIsUInt(value, ref ref1))
                    {
                        return false;
                    }
                    if (ref1 > 65535)
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.INT32U:
                    if (!CheckIsUInt(value, ref ref1))
                    {
                        return false;
                    }
                    if (i < 0 || ref1 > 4294967295)
                    {
                        return false;
                    }
                    break;
                // Both float types share the IsNumber pre-check and differ only in whether float
                // or double parsing must succeed.
                case BasicTypeEnum.FLOAT32:
                    if (!CheckIsFloat32(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.FLOAT64:
                    if (!CheckIsFloat64(value))
                    {
                        return false;
                    }
                    break;
                // The raw bType text, not the parsed enum, is passed on, because it is the key
                // used to find the enum definition in the loaded template.
                case BasicTypeEnum.Enum:
                    // 加入预定义Enum检查
                    if (!CheckEnumVal(value, bType))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Dbpos:
                    if (!CheckDBPosVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Tcmd:
                    if (!CheckTcmdVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Quality:
                    if (!CheckQualityVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Timestamp:
                case BasicTypeEnum.EntryTime:
                    if (!CheckTimeStampVal(value))
                    {
                        return false;
                    }
                    break;
                // tpenum.ToString() gives the canonical member name, so the length limit is read
                // from "VisString64" even if bType arrived as "visstring64".
                case BasicTypeEnum.VisString32:
                case BasicTypeEnum.VisString64:
                case BasicTypeEnum.VisString129:
                case BasicTypeEnum.VisString255:
                    if (!CheckVisibleStringVal(value, tpenum.ToString()))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Octet64:
                    if (!CheckOctet64Val(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Unicode255:
                    // Unicode255 values are checked by CheckUnicodeVal.
                    if (!CheckUnicodeVal(value))
                    {
                        return false;
                    }
                    break;
                // These types exist only for edition 2 data: outside edition 2 the value is
                // rejected before its content is looked at.
                case BasicTypeEnum.Check:
                    if (!IsEdition2)
                    {
                        return false;
                    }
                    if (!CheckCheckVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.ObjRef:
                    if (!IsEdition2)
                    {
                        return false;
                    }
                    if (!CheckObjRefVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.Currency:
                    if (!IsEdition2)
                    {
                        return false;
                    }
                    if (!CheckCurrencyVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.PhyComAddr:
                    if (!IsEdition2)
                    {
                        return false;
                    }
                    if (!CheckPhyComAddrVal(value))
                    {
                        return false;
                    }
                    break;
                case BasicTypeEnum.TrgOps:
                case BasicTypeEnum.OptFlds:
                case BasicTypeEnum.SvOptFlds:
                    if (!IsEdition2)
                    {
                        return false;
                    }
                    if (!CheckTrgOpsVal(value))
                    {
                        return false;
                    }
                    break;
                // Any BasicTypeEnum member without its own case is reported as invalid.
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 检查TrgOps类型
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckTrgOpsVal(string val)
        {
            // TrgOps, OptFlds and SvOptFlds accept any non-empty run of the digits 0 and 1, with
            // no fixed length.
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            if (!Regex.IsMatch(val, "^[0-1]+$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查PhyComAddr类型
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckPhyComAddrVal(string val)
        {
            // Any non-empty text is accepted for PhyComAddr; its content is not inspected.
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查是否为Currency，与字符串类型一样
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckCurrencyVal(string val)
        {
            // The "Currency255" name lets CheckVisibleStringVal read 255 from its last three
            // characters, so a currency value follows the same rule as a 255-character visible
            // string.
            if (!CheckVisibleStringVal(val, "Currency255"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查ObjRef类型
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckObjRefVal(string val)
        {
            // 限制1
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // Only emptiness is checked for ObjRef; no reference format is enforced.
            return true;
        }
        /// <summary>
        /// 检查Check类型的值是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckCheckVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // "0" and "1" must match exactly, while true and false match in any letter case
            // because of ToLower; surrounding spaces make every form fail.
            if (val.Equals("0") || val.Equals("1") || val.ToLower().Equals("true")  || val.ToLower().Equals("false")  )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查Unicode的值是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckUnicodeVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // The 255-character limit is tested before the pattern, so an over-long value is
            // rejected without running the regex.
            if (val.Length > 255)
            {
                return false;
            }
            // 检查是否只含字母，数字及下划线
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[A-Za-z0-9_]+$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查Octet64值是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckOctet64Val(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // The pattern is anchored, so the whole value must be one to 64 digits from 0 to 7.
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[0-7]{1,64}$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查字符串数据是否符合标准 如果真身类型是VisString32，则检查长度不能超过32位
        /// </summary>
        /// <param name="val"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private static bool CheckVisibleStringVal(string val, string type)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // The limit comes from the digits at the end of the type name: for "VisString129" the
            // last three characters parse to 129; for "VisString32" they are "g32", which fails,
            // so the last two, "32", are used.
            int num = 0;
            if (!(int.TryParse(type.Substring(type.Length - 3), out num) || int.TryParse(type.Substring(type.Length - 2), out num)))
            {
                return false;
            }
            // A value of exactly the limit length passes; for "VisString32" a 33-character value
            // is rejected.
            if (num > 0 && val.Length > num)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查时间类型是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckTimeStampVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            DateTime tx;
            // The culture-aware general parse is tried first, so common date forms pass without
            // the exact pattern.
            if (!DateTime.TryParse(val, out tx))
            {
                // Only text the general parse rejects gets this second chance with the fixed
                // pattern and the current culture.
                if (!DateTime.TryParseExact(val, "dd-MM-yy HH:mm:ss.sss", null, System.Globalization.DateTimeStyles.None, out tx))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查质量类型是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckQualityVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // Quality values must be one or more 0 or 1 digits; no bit count is enforced here.
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[0-1]+$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查Tcmd类型是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckTcmdVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[0-1]+$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查DBPos类型是否符合标准
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckDBPosVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // DBPos is the only binary type with a fixed width: exactly 13 characters, all 0 or 1.
            if (val.Length != 13)
            {
                return false;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[0-1]+$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查指定的枚举内是否有这个值
        /// </summary>
        /// <param name="val"></param>
        /// <param name="bType"></param>
        /// <returns></returns>
        private static bool CheckEnumVal(string val, string bType)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // Enum definitions are searched in the loaded template by an id equal to bType with
            // case-sensitive comparison; if several share that id, only the first is consulted
            // below.
            IEnumerable<EnumType> enumobj = from x in Program._TemplateStadard.EnumType where x.id.Equals(bType) select x;
            if (enumobj == null)
            {
                return false;
            }
            if (enumobj.Count() == 0)
            {
                return false;
            }
            // The value is compared as text against each entry's ord, so it must be written
            // exactly as the template stores it.
            if ((from x in enumobj.ElementAt(0).EnumVal where x.ord.Equals(val) select x).Count() == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查是否是Int类型的数据符合
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckIsInt(string val, ref int Intval)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // The pattern allows one optional leading minus and digits only, so "+5", " 5" and
            // "5.0" are rejected before parsing.
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^-[0-9]+$|^[0-9]+$"))
            {
                return false;
            }
            int ival;
            // Digit strings outside the int range, such as "2147483648", match the pattern but
            // fail here.
            if (!int.TryParse(val, out ival))
            {
                return false;
            }
            // The ref output changes only on success, so on failure the caller keeps its previous
            // value.
            Intval = ival;
            return true;
        }
        /// <summary>
        /// 检查是否是UInt类型的数据符合
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckIsUInt(string val, ref uint Intval)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // A minus sign never matches, so negative text is rejected before the unsigned parse.
            if (!System.Text.RegularExpressions.Regex.IsMatch(val, "^[0-9]+$"))
            {
                return false;
            }
            uint uval;
            // Values above uint.MaxValue, such as "4294967296", pass the pattern but fail to
            // parse.
            if (!uint.TryParse(val, out uval))
            {
                return false;
            }
            Intval = uval;
            return true;
        }
        /// <summary>
        /// 检查是否是Float32类型的数据符合
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckIsFloat32(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            // IsNumber runs first so forms the framework parser would take, such as "1e5" or
            // "1,000", are rejected.
            if (!IsNumber(val))
            {
                return false;
            }
            // 数字检查
            float fval;
            // This catches text IsNumber still lets through, e.g. "-" alone matches its integer
            // pattern but does not parse.
            if (!float.TryParse(val, out fval))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查是否是Float64类型的数据符合
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckIsFloat64(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            if (!IsNumber(val))
            {
                return false;
            }
            // 数字检查
            double fval;
            if (!double.TryParse(val, out fval))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 检查Bool类型的值是否合法
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool CheckBoolVal(string val)
        {
            if (!checkValueaEmpty(val))
            {
                return false;
            }
            bool bval;
            // bool.TryParse accepts "true" and "false" in any letter case; "1" and "0" are added
            // below as further accepted forms.
            if (bool.TryParse(val, out bval))
            {
                return true;
            }
            if (val.Equals("1") || val.Equals("0"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查数据是否不为空，不为空返回TRUE
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private static bool checkValueaEmpty(string val)
        {
            // Despite its name the helper returns true for usable input; a string of spaces counts
            // as non-empty and passes.
            if (val == null)
            {
                return false;
            }
            if (val.Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Allows digits, dots and minus signs only, at most one dot and one minus; e.g. "-1.5"
        /// matches the real-number pattern, while "1.2.3" fails the two-dot test and "5." fails
        /// because the real pattern must end in a digit.
        /// </summary>
        public static bool IsNumber(String strNumber)
        {
            Regex notNumberRegex = new Regex(@"[^0-9.-]");
            Regex twoDotRegex = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
            Regex twoMinusRegex = new Regex(@"[0-9]*[-][0-9]*[-][0-9]*");
            String realNumberString = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
            String intNumberString = @"^([-]|[0-9])[0-9]*$";
            Regex numberRegex = new Regex("(" + realNumberString + ")|(" + intNumberString + ")");
            // All four tests must agree: no foreign character, not two dots, not two minus signs,
            // and a match of either the real or the integer pattern.
            return !notNumberRegex.IsMatch(strNumber) &&
                !twoDotRegex.IsMatch(strNumber) &&
                !twoMinusRegex.IsMatch(strNumber) &&
                numberRegex.IsMatch(strNumber);
        }
    }
}
