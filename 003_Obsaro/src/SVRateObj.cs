/*
 * Groups an identifier, a MAC address string and an integer rate.
 */
namespace Obsaro
{
    public class SVRateObj
    {
        public string svID;
        public string MacAdd;
        public int svRate;
    }
}
