namespace Obsaro
{
    /// <summary>
    /// Trigger types of an SV recording (bitmap, analog, peak) and the condition codes of each,
    /// as frmSVTrendContainer hands them to the sniffer.
    /// </summary>
    public enum TriggerFlags
    {
        bitmap,
        bitPositive,
        bitNegative,
        bitEqual,
        analog,
        analogDeadBand,
        peak,
        peakPositive,
        peakNegative,
        peakEqual
    }
}
