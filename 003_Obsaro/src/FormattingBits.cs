using System;
using System.Text;

namespace Obsaro
{
    #region " class FormattingBits "

    /// <summary>
    /// Whenever encodingis done Encode is appended to function name.
    /// </summary>
    static class FormattingBits
    {
        #region " Encoding and Formatting fucntions "

        /// <summary>
        /// This function encodes Quality bits to an Encoded string for display.
        /// </summary>
        /// <param name="strTextForEncoding">Quality bits for encoding</param>
        /// <returns>string( To display in user-friendly format)</returns>
        public static string EncodeQualityBits(string strTextForEncoding)
        {
            try
            {

                // Only a 13-character bit string is encoded; any other length, including empty, is
                // returned unchanged so the caller still shows the raw value.
                if (strTextForEncoding.Length != 13)
                {
                    return strTextForEncoding;
                }

                // The result is always 15 characters, e.g. "0100000000" + "011" gives
                // "I-00000000-P-TB", which is the exact length DecodeBits checks for.
                string strEncodedValue = "";
                //Bits 0 & 1
                if (strTextForEncoding.Substring(0, 2) == "00")
                {
                    strEncodedValue += "G-";
                }
                else if (strTextForEncoding.Substring(0, 2) == "01")
                {
                    strEncodedValue += "I-";
                }
                else if (strTextForEncoding.Substring(0, 2) == "10")
                {
                    strEncodedValue += "R-";
                }
                else
                {
                    // Both "11" and any pair that is not plain 0/1 text collapse to "Q", so
                    // decoding a "Q" always yields "11".
                    strEncodedValue += "Q-";
                }

                //Bits 2-9
                strEncodedValue += strTextForEncoding.Substring(2, 8) + "-";


                //Bit10
                if (strTextForEncoding.Substring(10, 1) == "0")
                {
                    // Any character other than "0" in bit 10 becomes "S", so DecodeBits restores
                    // it as "1".
                    strEncodedValue += "P-";
                }
                else
                {
                    strEncodedValue += "S-";
                }

                //Bit11
                if (strTextForEncoding.Substring(11, 1) == "1")
                {
                    // Bits 11 and 12 are written as one two-character field with no dash between
                    // them, so DecodeBits can turn each letter of that field back into a 1.
                    strEncodedValue += "T";
                }
                else
                {
                    strEncodedValue += "0";
                }

                //Bit12
                if (strTextForEncoding.Substring(12, 1) == "1")
                {
                    strEncodedValue += "B";
                }
                else
                {
                    strEncodedValue += "0";
                }

                return strEncodedValue;

            }
            catch (Exception ex)
            {
                // A null input throws here and is returned as null after logging, so callers must
                // handle a null result.
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return strTextForEncoding;
            }
        }

        /// <summary>
        /// This function decodes quality bits when displayStyle is chosen as 
        /// English
        /// </summary>
        /// <param name="strTextForDecode">Qaulity Bits</param>
        /// <returns>string (Decoded Bits)</returns>
        public static string DecodeBits(string strTextForDecode)
        {

            try
            {

                // The length must match the 15 characters EncodeQualityBits produces; a raw 13-bit
                // string passes through untouched.
                if (strTextForDecode.Length != 15)
                {
                    return strTextForDecode;
                }


                // A valid encoded value splits into exactly four parts; a 15-character string with
                // fewer dashes throws on indexing, is logged, and is returned unchanged.
                string[] strTemp = strTextForDecode.Split('-');
                if (strTemp.Length > 1)
                {
                    string strDecodedValue = "";
                    //Bits 0 & 1
                    if (strTemp[0] == "G")
                    {
                        strDecodedValue += "00";
                    }
                    else if (strTemp[0] == "I")
                    {
                        strDecodedValue += "01";
                    }
                    else if (strTemp[0] == "R")
                    {
                        strDecodedValue += "10";
                    }
                    else
                    {
                        strDecodedValue += "11";
                    }

                    //Bits 2-9
                    strDecodedValue += strTemp[1];

                    //Bit10
                    if (strTemp[2] == "P")
                    {
                        strDecodedValue += "0";
                    }
                    else
                    {
                        // Any third field other than "P" decodes to "1", matching the encoder's
                        // "S".
                        strDecodedValue += "1";
                    }

                    //Bits 11 & 12
                    strDecodedValue += strTemp[3].Replace("T", "1").Replace("B", "1");

                    return strDecodedValue;
                }
                else
                {
                    return strTextForDecode;
                }

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return strTextForDecode;
            }
        }

        /// <summary>
        /// This function encodes Bit strings to a user friendly form
        /// </summary>
        /// <param name="strVal">Bit string</param>
        /// <param name="ConvertTo">Text to repeat for each character</param>
        /// <returns>string (displayable string)</returns>
        public static string EncodeBitString(string strVal, string ConvertTo)
        {
            try
            {

                // Only the input length is kept; every character is replaced, e.g. "1010" with "*"
                // gives "****".
                int nLen = strVal.Length;
                strVal = "";
                for (int i = 0; i < nLen; i++)
                {
                    // An empty ConvertTo yields an empty string whatever the input length.
                    strVal += ConvertTo;
                }

                return strVal;

            }
            catch (Exception ex)
            {
                LogUtils.Instance.WriteToLog(ex.Message + "\t" + ex.StackTrace);
                return strVal;
            }
        }

        /// <summary>
        /// This function encodes the data with spaces in user defined  fashion
        /// </summary>
        /// <param name="value">data to encode</param>
        /// <param name="position">position at which space to be given</param>
        /// <returns>string (Displayable string)</returns>
        public static string FormatDigit(char[] value, int position)
        {

            string FormattedValue = "";
            for (int intForDigit = 0; intForDigit < value.Length; intForDigit++)
            {

                // A space goes before every group of position characters except the first, e.g.
                // "10110011" with 4 gives "1011 0011". A position of zero throws
                // DivideByZeroException, which is not caught here.
                if ((intForDigit % position == 0) && intForDigit != 0)
                {
                    FormattedValue += " ";
                }
                FormattedValue += value[intForDigit];
            }
            return FormattedValue;
        }

        /// <summary>
        /// Used only in value dislay widget format in double spaced for 
        /// 32 bit string.
        /// </summary>
        /// <param name="value">data to encode</param>
        /// <param name="position">position at which double space to be given</param>
        /// <returns>string (Displayable string)</returns>
        public static string FormatDigitDoubleSpace(char[] value, int position)
        {

            string FormattedValue = "";
            for (int intForDigit = 0; intForDigit < value.Length; intForDigit++)
            {

                // Same grouping as FormatDigit but with two spaces, e.g. 32 bits with 8 give four
                // groups separated by double spaces.
                if ((intForDigit % position == 0) && intForDigit != 0)
                {
                    FormattedValue += "  ";
                }
                FormattedValue += value[intForDigit];
            }
            return FormattedValue;
        }

        /// <summary>
        /// This function formats the boolean value either to 1 or 0
        /// </summary>
        /// <param name="strVal">Boolean String</param>
        /// <returns>String (1 or 0 based on input)</returns>
        public static string FormatBoolean(string strVal)
        {
            string strValue = "";
            // Only "0" and "false" in any case map to "0"; every other text, including empty, maps
            // to "1". A null input throws.
            if (strVal == "0" || strVal.ToLower() == "false")
            {
                strValue = "0";
            }
            else
            {
                strValue = "1";
            }
            return strValue;
        }

        #endregion
    }

    #endregion
}
