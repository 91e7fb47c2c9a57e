/*
 * Ten functional constraint codes, valued 0 for ST through 9 for EX.
 */
namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    #region FCEnum 
    public enum FCEnum
    {
        ST,
        MX,
        CO,
        SP,
        SG,
        SE,
        SV,
        CF,
        DC,
        EX,
    }
    #endregion
}
