/*
 * Pairs a channel name with an integer value index, both set through the constructor and public
 * setters.
 */
namespace Comtrade
{
    public class comtradeChnl
    {
        public string chnlName { get; set; }
        public int chnlValIndex { get; set; }
        public comtradeChnl(string cName, int valIndex)
        {
            chnlName = cName;
            chnlValIndex = valIndex;
        }
    }
}
