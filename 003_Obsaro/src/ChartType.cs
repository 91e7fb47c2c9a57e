/*
 * Three chart kinds, with the default underlying values 0, 1 and 2.
 */
namespace Obsaro
{
    public enum ChartType
    {
        Analog,
        Digital,
        SampleValue
    }
}
