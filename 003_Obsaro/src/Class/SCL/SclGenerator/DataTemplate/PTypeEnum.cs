/*
 * Sixteen parameter kinds, grouped IP, then OSI, then MAC and VLAN, and valued 0 through 15.
 */
namespace Obsaro.Class.SCL.SclGenerator.DataTemplate
{
    #region PTypeEnum 

    public enum PTypeEnum
    {
        IP, IP_SUBNET, IP_GATEWAY,
        OSI_NSAP, OSI_TSEL, OSI_SSEL, OSI_PSEL, OSI_AP_Title, OSI_AP_Invoke, OSI_AE_Qualifier, OSI_AE_Invoke,
        MAC_Address, APPID, VLAN_PRIORITY, VLAN_ID, EXTENSION
    }
    #endregion
}
