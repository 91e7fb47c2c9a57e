/*
 * Converts between text and PrpertyTest for a property grid: text is trimmed and parsed as an
 * integer into a new PrpertyTest's IntVal, and a PrpertyTest becomes its IntVal as text. Both
 * directions use the given culture, or the current culture when none is given; other types go to
 * the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Obsaro
{
    /// <summary>
    /// Property grid conversion of a PrpertyTest: it shows as its IntVal and is built again from
    /// the integer typed in.
    /// </summary>
    public class testTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            if (strValue != null)
            {
                PrpertyTest Test = new PrpertyTest();
                // Non-numeric text makes int.Parse throw FormatException, and text beyond int's
                // range OverflowException.
                Test.IntVal = int.Parse(strValue.Trim(), culture ?? CultureInfo.CurrentCulture);
                return Test;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            PrpertyTest Test = value as PrpertyTest;
            if (destinationType == typeof(string) && Test != null)
                return Test.IntVal.ToString(culture ?? CultureInfo.CurrentCulture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
