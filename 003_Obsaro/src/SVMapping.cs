/*
 * Holds sampled-value stream data: SVDataSet describes one stream, SVChannels one channel of it,
 * SVData a raw payload, and SVMapping pairs an index with an ID and a rate. The full SVDataSet
 * constructor converts the source time and builds one SVChannels for every 4 of SampleLength. It
 * copies the MAC address, ID, count and rate into each channel. The short constructor instead
 * wraps the raw bytes in SVData and leaves channelList null. The stream index callers pass in ends
 * up in qIndex and, for the short form, in SVData as well.
 */
using System;
using System.Collections.Generic;

namespace Obsaro {
    [Serializable]
    public class SVDataSet {
        public string svID;
        public string IED;
        public string LD;
        public bool DatSetPres;
        public char SmpSynch;
        /// <summary>
        /// Starts at 1, and neither constructor changes it.
        /// </summary>
        public int SmpDataOrder = 1;
        public string DatSet;
        public ushort SmpCnt;
        public Int16 RefrTmPres;
        public DateTime svSourceTimeStamp;
        public DateTime svArrivalTimeStamp;
        public UInt16 SmpRate;
        public int SampleLength;
        public string multiCast;
        public string SourceMACAdd;
        public int ASDU;
        public string AppID;
        public int vlanID;
        public int priority;
        public int qIndex;
        public bool _showLiveData;
        public List<SVChannels> channelList;
        public int SmpDataType;
        public SVData _svData;

        public SVDataSet(string svID, int svIndex, string DatSet, ushort SmpCnt, ushort SmpRate, int SampleLength, string multiCast, string SourceMACAdd,
            uint sec, uint fraction, char SmpSynch, int ASDU, string AppID, int vlanID, int priority) {
            this.svID = svID;
            this.DatSet = DatSet;
            this.SmpCnt = SmpCnt;
            this.SmpRate = SmpRate;
            this.SmpSynch = SmpSynch;
            this.SampleLength = SampleLength;
            this.multiCast = multiCast;
            this.SourceMACAdd = SourceMACAdd;
            this.ASDU = ASDU;
            this.AppID = AppID;
            this.vlanID = vlanID;
            this.priority = priority;
            // Seconds are counted from 1970-01-01 and fraction is a 24-bit fraction of a second
            // (fraction / 2^24 s), so sec = 10, fraction = 0x800000 gives 00:00:10.5 on that day.
            this.svSourceTimeStamp = new DateTime(1970, 1, 1).AddSeconds(sec + fraction / 16777216.0);
            // Arrival time is local wall-clock time taken when the object is built, unlike the
            // source time, which is built from raw seconds without a time zone.
            this.svArrivalTimeStamp = DateTime.Now;
            this.qIndex = svIndex;
            this.channelList = getChannelList(SampleLength, SourceMACAdd, this.svID, this.SmpCnt, this.SmpRate);
        }

        /// <summary>
        /// Integer division drops any remainder: a listCount of 64 yields 16 channels named
        /// Channel1 to Channel16, while 10 yields only 2.
        /// </summary>
        private List<SVChannels> getChannelList(int listCount, string macAddress, string svID, int smplCnt, int smplRate) {
            List<SVChannels> svChannels = new List<SVChannels>();
            for(int i=0; i<listCount / 4; i++) {
                SVChannels svChnl = new SVChannels("Channel" + (i + 1), macAddress, svID, smplCnt, smplRate);
                // Labels are numbered from 1, matching the channel names.
                svChnl.selectedDefaultLabel = getDefaultValue(listCount, i + 1);
                svChannels.Add(svChnl);
            }
            return svChannels;
        }

        /// <summary>
        /// Only a sample length of exactly 64 gets named labels, pairing each current and voltage
        /// phase with its quality entry. For example, i = 1 gives IA.Amp, i = 2 gives IA.q, and so
        /// on up to i = 16, which gives VN.q. Any other length gives Chnl_ plus the number, e.g.
        /// Chnl_3.
        /// </summary>
        private string getDefaultValue(int sampleLength, int i) {
            string def = string.Empty;
            if (sampleLength == 64) {
                if (i == 1)
                    def = "IA.Amp";
                else if (i == 2)
                    def = "IA.q";
                else if (i == 3)
                    def = "IB.Amp";
                else if (i == 4)
                    def = "IB.q";
                else if (i == 5)
                    def = "IC.Amp";
                else if (i == 6)
                    def = "IC.q";
                else if (i == 7)
                    def = "IN.Amp";
                else if (i == 8)
                    def = "IN.q";
                else if (i == 9)
                    def = "VA.Vol";
                else if (i == 10)
                    def = "VA.q";
                else if (i == 11)
                    def = "VB.Vol";
                else if (i == 12)
                    def = "VB.q";
                else if (i == 13)
                    def = "VC.Vol";
                else if (i == 14)
                    def = "VC.q";
                else if (i == 15)
                    def = "VN.Vol";
                else if (i == 16)
                    def = "VN.q";
            } else {
                def = "Chnl_" + i;
            }
            return def;
        }

        /// <summary>
        /// Sets only the ID, count, rate, index and MAC address. Timestamps, channelList and the
        /// other fields keep their defaults, so code reading channelList must handle null.
        /// </summary>
        public SVDataSet(string svID, int svIndex, ushort SmpCnt, ushort SmpRate, string SourceMACAdd, byte[] svData, DateTime sourceTime) {
            this.svID = svID;
            this.SmpCnt = SmpCnt;
            this.SmpRate = SmpRate;
            this.qIndex = svIndex;
            this.SourceMACAdd = SourceMACAdd;
            _svData = new Obsaro.SVData(svIndex, svData, sourceTime);
        }
        
        public bool ShowLiveData {
            get { return _showLiveData; }
            set { _showLiveData = value; }
        }
    }

    public class SVChannels {
        public string channelID;
        public bool selectLiveData;
        public bool selectedItem;
        public string selectedMACAddress = "";
        public string selectedSVID = "";
        public int selectedSmplCount;
        public int selectedSmplType;
        public int selectedSmplOrder;
        public double selectedSmplOffSet;
        public int selectedSmplRate;
        /// <summary>
        /// Starts at -1, and the constructor does not set it.
        /// </summary>
        public double selectedSmplScaleFactor = -1;
        public string selectedDefaultLabel = "";
        public string selectedCustomLabel = "";
        /// <summary>
        /// Captured once, when the channel object is created.
        /// </summary>
        public DateTime selectedTime = DateTime.Now;

        public SVChannels(string channelID, string macAddress, string svID, int smplCount, int smplRate) {
            this.channelID = channelID;
            this.selectedMACAddress = macAddress;
            this.selectedSVID = svID;
            this.selectedSmplCount = smplCount;
            this.selectedSmplRate = smplRate;
        }

        /// <summary>
        /// Exposes the public selectLiveData field under a property name.
        /// </summary>
        public bool ShowLiveData {
            get { return selectLiveData; }
            set { selectLiveData = value; }
        }
    }

    public class SVData {
        public int _svIndex;
        public byte[] _svData;
        public DateTime _svSourceTime;

        public SVData(int svIndex, byte[] svData, DateTime sourceTime) {
            this._svIndex = svIndex;
            // The array reference is stored as is, so later writes to the caller's buffer show up
            // here.
            this._svData = svData;
            this._svSourceTime = sourceTime;
        }
    }

    [Serializable]
    public class SVMapping {
        public int _svIndex;
        public string _svID;
        public int _svRate;
        public SVMapping(int svIndex, string svID, int svRate) {
            this._svIndex = svIndex;
            this._svID = svID;
            this._svRate = svRate;
        }
    }
}
