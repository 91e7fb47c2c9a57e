/*
 * Plain data holders for chart display. DGroup names a group and holds its index, MAC addresses
 * and a list of DChart objects. ChartPhasor pairs a chart name and index with its DPhasor list,
 * and DPhasor bundles one signal's samples, colour, phase angle, magnitude, sampling rate and
 * range. Their constructors only store what they are given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Obsaro
{
        //This class keeps track of each channel.
        public class DGroup
        {
            private string _Groupname;
            /// <summary>
            /// ReadOnly(true) only stops a PropertyGrid from editing the value; code can still
            /// assign it through the setter.
            /// </summary>
            [ReadOnly(true), Category("Chart"), DisplayName("Group Name")]
            public string GroupName
            {
                get
                {
                    return _Groupname;
                }
                set
                {
                    _Groupname = value;
                }
            }

            private string _Displayname;
            /// <summary>
            /// Of the properties a grid shows here, only DisplayName lacks ReadOnly, so it is the
            /// only one a property grid lets the user change.
            /// </summary>
            [Category("Chart"), DisplayName("Display Name")]
            public string DisplayName
            {
                get
                {
                    return _Displayname;
                }
                set
                {
                    _Displayname = value;
                }
            }
            private int _GroupIndex;
            [ReadOnly(true), Category("Chart"), DisplayName("Group Index")]
            public int GroupIndex
            {
                get
                {
                    return _GroupIndex;
                }
                set
                {
                    _GroupIndex = value;
                }
            }

            private string _MACAddress;
            /// <summary>
            /// This property and DestMACAddress have no DisplayName attribute, so a property grid
            /// labels them by their property names.
            /// </summary>
            [Category("Chart"), ReadOnly(true)]
            public string MACAddress
            {
                get
                {
                    return _MACAddress;
                }
                set
                {
                    _MACAddress = value;
                }
            }

            private string _DestMACAddress;
            [ReadOnly(true), Category("Chart")]
            public string DestMACAddress
            {
                get
                {
                    return _DestMACAddress;
                }
                set
                {
                    _DestMACAddress = value;
                }
            }

            /// <summary>
            /// Starts as an empty list, so callers can add charts without a null check; because it
            /// is a field and not a property, a PropertyGrid does not list it.
            /// </summary>
            public List<DChart> Charts = new List<DChart>();
        }

        public class ChartPhasor
        {
            public List<DPhasor> phasorLst { get; set; }
            public string chartName { get; set; }
            public int chartIndex { get; set; }
            /// <summary>
            /// The given list is kept by reference, so later additions made by the caller appear in
            /// phasorLst.
            /// </summary>
            public ChartPhasor(string chrtName, int chrtIndex, List<DPhasor> phrLst)
            {
                chartName = chrtName;
                chartIndex = chrtIndex;
                phasorLst = phrLst;
            }
        }

        public class DPhasor
        {
            public string SignalName { get; set; }
            public int SignalIndex { get; set; }
            public List<double> SignalValues { get; set; }
            public Color SignalColor { get; set; }
            public double SignalPhaseAngle { get; set; }
            public double SignalPhaseMagnitude { get; set; }
            /// <summary>
            /// Not a constructor argument, so it stays 0 until assigned.
            /// </summary>
            public double SignalRMSValue { get; set; }
            public int SignalSamplingRate { get; set; }
            public int SignalRange { get; set; }
            /// <summary>
            /// SignalValues keeps the passed list itself rather than a copy.
            /// </summary>
            public DPhasor(string sgnlName, int sgnlIndex, List<double> sgnlVals, Color sgnlColor, double sgnlPhaseAngle, double sgnlPhaseMagnitude,int sgnlSamplingRate,int sgnlRange)
            {
                SignalName = sgnlName;
                SignalIndex = sgnlIndex;
                SignalValues = sgnlVals;
                SignalColor = sgnlColor;
                SignalRange = sgnlRange;
                SignalPhaseAngle = sgnlPhaseAngle;
                SignalPhaseMagnitude = sgnlPhaseMagnitude;
                SignalSamplingRate = sgnlSamplingRate;
            }
        }
}
