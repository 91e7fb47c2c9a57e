/*
 * Works out two pieces of simulation data from plain strings and enum values. GetLastDoID scans a
 * flat list of LEAF names for one GGIO1 functional-constraint and data-object family and returns
 * the highest number found after the data-object name. GetNativeType turns a DA's data type into a
 * fixed row of four strings. Both helpers are static, keep no state and depend only on their
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Collections;
using System.Data;
using System.Linq;

namespace Obsaro.Class.Simulation
{
    public class PopulateLeaves
    {
        public PopulateLeaves()
        {
        }
        public static void PopulateLeavesForSimulation(List<IED> iedList)
        {
        }
        /// <summary>
        /// API to fetch count where doname = DOName and daname = DAName.
        /// </summary>
        /// <param name="ld">Logical</param>
        /// <param name="doname">DO Name</param>
        /// <param name="daname">DA Name</param>
        /// <returns></returns>
        private static int GetLastDoID(LogicalDevice ld, string doname, string daname, string sFcVal, List<LEAF> leavesInIEDs)
        {
            // iCount holds the largest suffix seen so far; it starts at 0, so a list whose matches
            // carry no number gives 0, the same as no match at all.
            int iCount = 0;
            // The "GGIO1$FC$DO" part is compared case-insensitively by upper-casing both sides,
            // but the "$" + daname part is case-sensitive. Both are substring tests, so "$stVal"
            // also matches a longer attribute name that starts with it.
            IEnumerable<LEAF> leaves = leavesInIEDs.Where(x => x.LeafName.ToUpper().Contains(("GGIO1$" + sFcVal + "$" + doname).ToUpper()) && x.LeafName.Contains("$" + daname));
            if (leaves.Count() > 0)
            {
                int result = 0;
                string str = "";
                foreach (LEAF l in leaves)
                {
                    // Every leaf that passed the filter contains "GGIO1$FC$DO", so it has at least
                    // three $-separated parts and index 2 exists. When no '$' comes before GGIO1,
                    // "LD/GGIO1$ST$Ind12$stVal" gives the segment "Ind12".
                    str = l.LeafName.Split('$')[2];
                    if (str.Length > doname.Length)
                    {
                        // The data-object name is removed by length alone: doname "Ind" turns
                        // "Ind12" into "12". A segment no longer than doname has no suffix and is
                        // skipped.
                        str = str.Substring(doname.Length);
                        // A suffix that is not a whole integer, such as "12a", fails TryParse and
                        // leaves iCount unchanged. For suffixes 3, 12 and 7 the result is 12.
                        if (Int32.TryParse(str, out result))
                        {
                            iCount = Math.Max(iCount, result);
                        }
                    }
                }
                return iCount;
            }
            else
            {
                return 0;
            }
        }
                
       /// <summary>
       /// Several data types share one row: Quality with Bitstring, UInt with Long, VisibleString
       /// with RTUTF8STRING, and the three time types.
       /// </summary>
       private static string[] GetNativeType(DA da)
        {
            string[] strTypeColl = new string[4];
            switch (da.DataType)
            {
                case DA.DataTypes.Boolean:
                    strTypeColl[0] = "RT_BOOL";
                    strTypeColl[1] = "Ind";
                    strTypeColl[2] = "stVal";
                    strTypeColl[3] = "ST";
                    break;
                case DA.DataTypes.Quality:
                case DA.DataTypes.Bitstring:
                    strTypeColl[0] = "RT_BIT_STRING";
                    strTypeColl[1] = "Ind";
                    strTypeColl[2] = "q";
                    strTypeColl[3] = "ST";
                    break;
                case DA.DataTypes.Integer:
                    strTypeColl[0] = "RT_INTEGER";
                    strTypeColl[1] = "IntIn";
                    strTypeColl[2] = "stVal";
                    strTypeColl[3] = "ST";
                    break;
                case DA.DataTypes.UInt:
                case DA.DataTypes.Long:
                    strTypeColl[0] = "RT_LONG";
                    strTypeColl[1] = "SPCSO";
                    strTypeColl[2] = "sboTimeout";
                    strTypeColl[3] = "CF";
                    break;
                case DA.DataTypes.Float:
                    strTypeColl[0] = "RT_FLOATING_POINT";
                    strTypeColl[1] = "AnIn$instMag";
                    strTypeColl[2] = "f";
                    strTypeColl[3] = "MX";
                    break;
                case DA.DataTypes.CodedEnum:
                    strTypeColl[0] = "RT_dbpos";
                    strTypeColl[1] = "DPCSO";
                    strTypeColl[2] = "stVal";
                    strTypeColl[3] = "ST";
                    break;
                case DA.DataTypes.OctetString:
                    strTypeColl[0] = "RT_OCTET_STRING";
                    strTypeColl[1] = "SPCSO$origin";
                    strTypeColl[2] = "orIdent";
                    strTypeColl[3] = "ST";
                    break;
                case DA.DataTypes.VisibleString:
                case DA.DataTypes.RTUTF8STRING:
                    strTypeColl[0] = "RT_VISIBLE_STRING";
                    strTypeColl[1] = "Ind";
                    strTypeColl[2] = "d";
                    strTypeColl[3] = "DC";
                    break;
                case DA.DataTypes.UTCTimeStamp:
                case DA.DataTypes.GeneralTime:
                case DA.DataTypes.TimeStamp:
                    strTypeColl[0] = "RT_UTC_TIME";
                    strTypeColl[1] = "Ind";
                    strTypeColl[2] = "t";
                    strTypeColl[3] = "ST";
                    break;
                // UnRecognized returns null instead of an array, so callers must test for null. A
                // type that no case lists falls through and gets the array back with all four
                // entries still null.
                case DA.DataTypes.UnRecognized:
                    strTypeColl = null;
                    break;
            }
            return strTypeColl;
        }
    }
};
