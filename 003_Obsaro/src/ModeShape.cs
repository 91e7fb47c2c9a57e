namespace Obsaro
{
    /// <summary>
    /// Names for the ModeSettings.Type values as symbol shapes. A disconnector whose Mode1
    /// Type is ConnectorFixed draws its blade raised; any other Type draws it flat.
    /// </summary>
    public static class ModeShape
    {
        public const ModeSettings.MType ConnectorFixed = ModeSettings.MType.Type1;
    }
}
