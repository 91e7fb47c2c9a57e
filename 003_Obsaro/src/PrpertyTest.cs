using System.ComponentModel;

namespace Obsaro
{
    [TypeConverter(typeof(testTypeConverter))]
    public class PrpertyTest
    {
       private int ii;

       public int IntVal
       {
           get { return ii; }
           set { ii = value; }
       }
    }
}
