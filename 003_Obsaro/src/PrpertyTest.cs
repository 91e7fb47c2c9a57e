/*
 * Holds one integer property whose conversion goes through testTypeConverter.
 */
using System.ComponentModel;

namespace Obsaro
{
    [TypeConverter(typeof(testTypeConverter))]
    public class PrpertyTest
    {
       private int intVal;

       public int IntVal
       {
           get { return intVal; }
           set { intVal = value; }
       }
    }
}
