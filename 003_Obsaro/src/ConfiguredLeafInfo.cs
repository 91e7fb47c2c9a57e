/*
 * Holds one leaf's configuration, tying a leaf name and IED name to a label, widget, trend and
 * live-data flags, and two runtime display indexes; it is serializable so it can be stored with
 * the rest of the configuration.
 */
using System;

namespace Obsaro
{
    [Serializable]
    public class ConfiguredLeafInfo
    {
        public bool m_IsWidgetConfigured;
        public bool m_IsTrendConfigured;
        public bool m_IsShowLiveData;
        public string m_LeafName = "";
        public string m_IEDName = "";
        public int m_RuntimeLiveDataDispIndex = -1;
        public int m_RuntimeLiveDataWatchDispIndex = -1;
        public string m_Label = "";

        /// <summary>
        /// The constructor sets every field, so the -1 and empty-string defaults never outlast
        /// construction, and a null argument is stored as null.
        /// </summary>
        public ConfiguredLeafInfo(string LeafName, string IEDName, int RuntimeLiveDataDispIndex, int RuntimeLiveDataWatchDispIndex, bool IsWidgetConfigured, bool IsTrendConfigured, bool IsShowLiveData, string Label)
        {
            this.m_LeafName = LeafName;
            this.m_IEDName = IEDName;
            this.m_RuntimeLiveDataDispIndex = RuntimeLiveDataDispIndex;
            this.m_RuntimeLiveDataWatchDispIndex = RuntimeLiveDataWatchDispIndex;
            this.m_IsWidgetConfigured = IsWidgetConfigured;
            this.m_IsTrendConfigured = IsTrendConfigured;
            this.m_IsShowLiveData = IsShowLiveData;
            this.m_Label = Label;
        }
    }
}
