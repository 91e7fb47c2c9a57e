// The SV capture and trigger types that SVHelper, GlobalVariables and the SV trend forms share,
// written from their callers. SV_DATA_STRUCT is the block of 600 records that SVHelper hands to
// the native sniffer (getSVarrayPtr); its layout follows the neighbouring native structs
// (sequential, ANSI, pack 4).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Obsaro
{
    /// <summary>
    /// One SV record of the native block: stream, source MAC and the 24 channel values of a
    /// sample, as readSVDataPacktArray receives them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct SV_DATA_ARRAY
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 130)]
        public string SVID;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
        public string MACAddress;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public float[] wave;

        public float RefrTmPres;
        public float sec;
        public float fraction;
        public float dataStatus;
        public float SampleCount;
        public float timeVal;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public class SV_DATA_STRUCT
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 600)]
        public SV_DATA_ARRAY[] svArray = new SV_DATA_ARRAY[600];
    }

    /// <summary>
    /// One block of captured SV samples as the sniffer delivers it: the 24 channel arrays and the
    /// per-sample time fields, itemCount samples each.
    /// </summary>
    public class SVOrginObject
    {
        public List<float[]> svChnlVal;
        public float[] RefrTmPres;
        public float[] sec;
        public float[] fraction;
        public float[] dataStatus;
        public float[] SampleCount;
        public string SVID;
        public string MACAddress;
        public float[] timeAxis;
        public uint dataCount;

        public SVOrginObject(List<float[]> svChnlVal, float[] RefrTmPres, float[] sec, float[] fraction, float[] dataStatus,
            float[] SampleCount, string SVID, string MACAddress, float[] timeAxis, uint dataCount)
        {
            this.svChnlVal = svChnlVal;
            this.RefrTmPres = RefrTmPres;
            this.sec = sec;
            this.fraction = fraction;
            this.dataStatus = dataStatus;
            this.SampleCount = SampleCount;
            this.SVID = SVID;
            this.MACAddress = MACAddress;
            this.timeAxis = timeAxis;
            this.dataCount = dataCount;
        }
    }

    /// <summary>
    /// A lost-SV record of the SV trend (GlobalVariables.SVLossObjLst).
    /// </summary>
    [Serializable]
    public class LossSVObject
    {
    }

    /// <summary>
    /// Range and scale of one COMTRADE channel read from a .cfg file.
    /// </summary>
    public class CFGObject
    {
        public string SVID;
        public double minValue;
        public double maxValue;
        public double scalefactor;
    }

    /// <summary>
    /// Trigger settings handed to the sniffer for a recording.
    /// </summary>
    public class configTrigger
    {
        public List<gooseTriggerSet> gooseTrigger = new List<gooseTriggerSet>();
        public List<svTriggerSet> svTrigger = new List<svTriggerSet>();
        public int preTriggerTime;
        public int postTriggerTime;
        public int numSVStream;
        public int numGOOSEStream;
    }

    /// <summary>
    /// Trigger of one SV stream: per channel (24) whether it is selected ("1"), the condition and
    /// the value.
    /// </summary>
    [Serializable]
    public class svTriggerSet
    {
        public string macAddress;
        public string svID;
        public string[] channelsSelected = new string[24];
        public string[] triggerCondition = new string[24];
        public string[] f_wave = new string[24];
    }

    /// <summary>
    /// GOOSE triggers of a recording, index-aligned lists of noGooseTrgr entries.
    /// </summary>
    [Serializable]
    public class gooseTriggerSet
    {
        public int noGooseTrgr;
        public List<string> gooseRef = new List<string>();
        public List<string> datasetRef = new List<string>();
        public List<string> macAddress = new List<string>();
        public List<string> trgVal = new List<string>();
        public List<int> position2 = new List<int>();
        public List<int> triggerCndtn = new List<int>();
        public List<int> variableType = new List<int>();
    }

    /// <summary>
    /// The channel mask chosen for an SV stream.
    /// </summary>
    [Serializable]
    public class StreamChannel
    {
        public string SVID;
        public string SVMACAdd;
        public string SVChannel;
    }

    /// <summary>
    /// Per-group delays of an SV recording file.
    /// </summary>
    [Serializable]
    public class DelaySettings
    {
        public string fileName;
        public List<int> delaySet;

        public DelaySettings(string fileName, List<int> delaySet)
        {
            this.fileName = fileName;
            this.delaySet = delaySet;
        }
    }

    /// <summary>
    /// One line of an SV log file: sample count, previous and new time.
    /// </summary>
    public class SVLogData
    {
        public string svIndex;
        public string svSmplCount;
        public string svPrevTime;
        public string svNewTime;
    }
}
