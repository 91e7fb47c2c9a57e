/*
 * Converts between day-first date text such as "5/3/2021,9:7:4" and DateTime values read
 * month-first, keeping fractional seconds apart as six-digit values handled by the two fraction
 * methods. The constructor prepares two en-US format infos that differ only in day/month order.
 */
using System;
using System.Globalization;

namespace F6InterComm
{
    public class DateTimeFormater
    {
        private DateTimeFormatInfo _ComtradeDTFI = new DateTimeFormatInfo();
        private DateTimeFormatInfo _SQLDTFI = new DateTimeFormatInfo();
        /// <summary>
        /// Fraction digits are padded to this width, so "5" means 500000 and 5000 prints as
        /// "005000".
        /// </summary>
        private readonly int _MaximumFractionLength = 6;

        public DateTimeFormater()
        {
            // Passing false for useUserOverride keeps the patterns independent of the machine's
            // regional settings.
            _ComtradeDTFI = new CultureInfo("en-US", false).DateTimeFormat;
            _ComtradeDTFI.LongDatePattern = "dd/MM/yyyy";
            _ComtradeDTFI.ShortDatePattern = "dd/MM/yyyy";
            _ComtradeDTFI.LongTimePattern="hh:mm:ss";
            _ComtradeDTFI.ShortTimePattern = "hh:mm:ss";

            _SQLDTFI = new CultureInfo("en-US", false).DateTimeFormat;
            _SQLDTFI.LongDatePattern = "MM/dd/yyyy";
            _SQLDTFI.ShortDatePattern = "MM/dd/yyyy";
            _SQLDTFI.LongTimePattern = "hh:mm:ss";
            _SQLDTFI.ShortTimePattern = "hh:mm:ss";

        }
        /// <summary>
        /// Swaps the first two '/' fields, so "25/12/2020" becomes "12/25/2020". Text after the
        /// second slash stays in the third field, and input with fewer than two slashes throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string SwapMonthWithDay(string inputDateTime)
        {
            string [] sDate = new string [3];
            
            sDate = inputDateTime.Split(Convert.ToChar("/"));
           
            return sDate[1] + "/" + sDate[0] + "/" + sDate[2];
        }

        public DateTime ConvertComtradeDateToSQL(string inputDateTime)
        {

            string [] stringToSplit= new string [3];
            

            stringToSplit = inputDateTime.Split(Convert.ToChar("/"));
            inputDateTime = stringToSplit[1] + "/" + stringToSplit[0] + "/" + stringToSplit[2];
            // After the swap the month-first pattern applies, so "05/03/2021" parses as 5 March
            // 2021.
            return DateTime.Parse(inputDateTime, _SQLDTFI);

        }

        // Converts From SQL DateTime to TestData DateTime
        public string ConvertSQLDateToComtrade(DateTime inputDateTime)
        {
            //Get Date from the SQL Database, add a "," and add the time.
            string outputDateTime = inputDateTime.Date.ToString("d", _SQLDTFI) + "," + inputDateTime.TimeOfDay.ToString();

            //Remove the fractional part of the date time
            string[] stringToSplit = outputDateTime.Split(Convert.ToChar("."));
            outputDateTime = stringToSplit[0];
            
            stringToSplit = outputDateTime.Split(Convert.ToChar("/"));
            // Example for 5 March 2021 09:07:04.5: the text so far is "03/05/2021,09:07:04". This
            // swap gives "5/3/2021,09:07:04", the hour step gives "5/3/2021,9:07:04" and the last
            // step gives "5/3/2021,9:7:4". The third field still holds the time, so its trim only
            // touches the start of the year.
            outputDateTime = stringToSplit[1].TrimStart(Convert.ToChar("0")) + "/" + stringToSplit[0].TrimStart(Convert.ToChar("0")) + "/" + stringToSplit[2].TrimStart(Convert.ToChar("0"));

            stringToSplit = outputDateTime.Split(Convert.ToChar(","));
            // The leading zero of the hour is stripped, and "00" becomes "0".
            outputDateTime = stringToSplit[0] + "," + (stringToSplit[1].StartsWith("00", StringComparison.Ordinal) ? stringToSplit[1].Substring(1) : stringToSplit[1].TrimStart(Convert.ToChar("0")));

            stringToSplit = outputDateTime.Split(Convert.ToChar(":"));
            //Remove the leading zeros of the minute and second values
            outputDateTime = stringToSplit[0] + ":" + ConvertToDigitWithAtLeastOneDigit(stringToSplit[1]) + ":" + ConvertToDigitWithAtLeastOneDigit(stringToSplit[2]);

            return outputDateTime;
        }

        //Convert to Digit helper
        private string ConvertToDigitWithAtLeastOneDigit(string inputString)
        {
            string returnString;
            returnString = inputString.TrimStart(Convert.ToChar("0"));
            // "07" trims to "7", but "00" trims to empty and is restored to "0".
            if (returnString == "")
            {
                returnString = "0";
            }
            return returnString;
        }
       
        //Converts from TestData fraction part of Date Time to SQL Fraction time
        public int ConvertComtradeFractionToSQL(string inputString)
        {
            inputString = inputString.Trim();
            // Right-pads to keep each digit's place after the point, so "123" gives 123000. Longer
            // text is kept as is, blank text gives 0, and non-digits make Convert.ToInt32 throw.
            while (inputString.Length < _MaximumFractionLength)
            {
                inputString += "0";
            }
            return Convert.ToInt32(inputString);
        }

        public string ConvertSQLFractionToComtrade(int inputInt)
        {

            string outputString = inputInt.ToString(CultureInfo.InvariantCulture);
            
            // Left-pads, reversing the step above: 123000 stays "123000" and 5000 becomes
            // "005000".
            while (outputString.Length < _MaximumFractionLength)
            {
                outputString = "0" + outputString;
            }
            return outputString;
        }
    }
}
