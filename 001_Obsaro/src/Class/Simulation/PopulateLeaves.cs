using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Forms;

namespace Obsaro.Class.Simulation
{
    /// <summary>
    /// Adds placeholder LEAF entries under GGIO1 for user-defined DAs so they have a leaf to
    /// publish during simulation.
    /// </summary>
    public class PopulateLeaves
    {
        public PopulateLeaves()
        { }

        /// <summary>
        /// To copy the extended leaves and extention leaves defined by the user to IED-LD-LN/DO/DA if it is not already available
        /// as LEAF. For example "GGIO1$SPCSO2$blkOpn$CF" or "GGIO1$AnIn$instMag$mag$f" - different databases have different SCL leaves to
        /// represent extended or extention objects. So appropriate leaves are added to the IED (GGIO1 logical node) if not available already.
        /// </summary>
        /// <param name="iedList"></param>
        public static void PopulateLeavesForSimulation(List<IED> iedList)
        {
            if (iedList == null)
                return;

            if (iedList.Count == 0)
                return;

            //To get a list of DAs that does not have matching LEAFs in the templates
            IEnumerable<DA> ieDas = null;
            List<LEAF> leavesInIEDs = new List<LEAF>();

            //IED
            foreach (var ied in iedList)
            {
                // Duplicate checks cover one IED at a time: the list gathers the leaves of every
                // LD in the current IED plus those added while processing it.
                leavesInIEDs.Clear();
                //LD
                foreach (var ld in ied)
                {
                    if (ld.Leaves.Count > 0)
                        leavesInIEDs.AddRange(ld.Leaves.ToList());

                    foreach (DataSet ds in ld.Datasets)
                    {
                        ieDas = ds.DAs.Where(x => (x.ItemSource == DA.ItemSrc.userDefined) && (!x.IsAddedToLDLeafList));

                        foreach (DA da in ieDas)
                        {
                            AddNativeLeaf(da, ds, ld, leavesInIEDs);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To add new LEAFs for Extention/ extended objects that are stored as SCL leaves
        /// Test Set needs this information to publish such objects.
        /// Example: GGIO1$SPCSO1$blkOpn$CF or GGIO1$AnIn$instMag$mag$f
        /// </summary>
        /// <param name="da"></param>
        /// <param name="dtset"></param>
        /// <param name="parentLD"></param>
        /// <param name="leavesInIEDs"></param>
        private static void AddNativeLeaf(DA da, DataSet dtset, LogicalDevice parentLD, List<LEAF> leavesInIEDs)
        {
            LEAF newLeaf;
            string sdoName;
            string daName;
            int lastDoId;
            IEnumerable<LEAF> leafsWithSamedDos;
            try
            {
                newLeaf = new LEAF();
                // Leaves are added parent first: GGIO1, then GGIO1$FC, then the numbered DO, its
                // sub-object and the attribute. These two existence checks compare upper-cased
                // names.
                if (leavesInIEDs.Count(x => x.LeafName.ToUpper().Equals("GGIO1")) == 0)
                {
                    newLeaf = new LEAF();
                    newLeaf.LeafName = "GGIO1";
                    newLeaf.LDName = dtset.LDName;
                    newLeaf.IEDName = dtset.IEDName;
                    newLeaf.Label = da.DefaultLabel;
                    newLeaf.IEC61850_Type = "RT_STR_START";
                    parentLD.Leaves.Add(newLeaf);
                    leavesInIEDs.Add(newLeaf);
                }

                // For DataTypes.UnRecognized this is null and the next line throws. Any exception
                // below is swallowed by the empty catch, and leaves added before it stay in place.
                string[] sdodaNtype = GetNativeType(da);
                string sFcVal = sdodaNtype[3];
                if (leavesInIEDs.Count(x => x.LeafName.ToUpper().Equals("GGIO1$" + sFcVal)) == 0)
                {
                    newLeaf = new LEAF();
                    newLeaf.LeafName = "GGIO1$" + sFcVal;
                    newLeaf.LDName = dtset.LDName;
                    newLeaf.IEDName = dtset.IEDName;
                    newLeaf.Label = da.DefaultLabel;
                    newLeaf.IEC61850_Type = "RT_STR_START";
                    parentLD.Leaves.Add(newLeaf);
                    leavesInIEDs.Add(newLeaf);
                }

                sdoName = sdodaNtype[1];
                // The dataset's unnumbered native DO leaf, if any, is renamed to number 1 below.
                bool hasNativeDo = dtset.Leaves.Any(x => x.LeafName.Equals("GGIO1" + "$" + sFcVal + "$" + sdodaNtype[1] + "$" + sdodaNtype[2]));

                // A DO name with '$' holds DO and sub-object. For a float ("AnIn$instMag", "f",
                // "MX") this adds GGIO1$MX$AnIn1, then GGIO1$MX$AnIn1$instMag, then
                // GGIO1$MX$AnIn1$instMag$f; the next float DA gets AnIn2.
                if (sdodaNtype[1].Contains("$"))
                {
                    sdoName = sdodaNtype[1].Substring(0, sdodaNtype[1].IndexOf("$"));
                    daName = sdodaNtype[1].Substring(sdodaNtype[1].IndexOf("$") + 1);

                    lastDoId = Math.Max(GetLastDoID(parentLD, sdoName, sdodaNtype[2], sFcVal, leavesInIEDs), hasNativeDo ? 1 : 0);
                    newLeaf = new LEAF();
                    // GetLastDoID never returns less than 0, so the DO always gets the last number
                    // + 1 as suffix, starting at 1, or at 2 beside an unnumbered native DO.
                    if (lastDoId >= 0)
                        sdoName = "GGIO1" + "$" + sFcVal + "$" + sdoName + (lastDoId + 1).ToString();
                    else
                        sdoName = "GGIO1" + "$" + sFcVal + "$" + sdoName;
                    newLeaf.LeafName = sdoName;
                    newLeaf.LDName = dtset.LDName;
                    newLeaf.IEDName = dtset.IEDName;
                    newLeaf.Label = da.DefaultLabel;
                    newLeaf.IEC61850_Type = "RT_STR_START";
                    newLeaf._isUserDefined = true;
                    parentLD.Leaves.Add(newLeaf);
                    leavesInIEDs.Add(newLeaf);

                    newLeaf = new LEAF();
                    newLeaf.LeafName = sdoName + "$" + daName;
                    newLeaf.LDName = dtset.LDName;
                    newLeaf.IEDName = dtset.IEDName;
                    newLeaf.Label = da.DefaultLabel;
                    newLeaf.IEC61850_Type = "RT_STR_START";
                    newLeaf._isUserDefined = true;
                    parentLD.Leaves.Add(newLeaf);
                    leavesInIEDs.Add(newLeaf);

                    // The attribute leaf below hangs off the sub-object leaf, not the DO leaf.
                    sdoName = newLeaf.LeafName;
                }
                else
                {
                    sdoName = sdodaNtype[1];
                    lastDoId = Math.Max(GetLastDoID(parentLD, sdoName, sdodaNtype[2], sFcVal, leavesInIEDs), hasNativeDo ? 1 : 0);
                    newLeaf = new LEAF();
                    if (lastDoId >= 0)
                        sdoName = "GGIO1" + "$" + sFcVal + "$" + sdoName + (lastDoId + 1).ToString();
                    else
                        sdoName = "GGIO1" + "$" + sFcVal + "$" + sdoName;
                    newLeaf.LeafName = sdoName;
                    newLeaf.LDName = dtset.LDName;
                    newLeaf.IEDName = dtset.IEDName;
                    newLeaf.Label = da.DefaultLabel;
                    newLeaf.IEC61850_Type = "RT_STR_START";
                    newLeaf._isUserDefined = true;
                    leavesInIEDs.Add(newLeaf);
                    parentLD.Leaves.Add(newLeaf);
                }

                // Only this attribute leaf carries the native type; the container leaves above are
                // typed RT_STR_START.
                newLeaf = new LEAF();
                newLeaf.LeafName = sdoName + "$" + sdodaNtype[2];
                newLeaf.LDName = dtset.LDName;
                newLeaf.IEDName = dtset.IEDName;
                newLeaf.Label = da.DefaultLabel;
                newLeaf.IEC61850_Type = sdodaNtype[0];
                newLeaf._isUserDefined = true;
                parentLD.Leaves.Add(newLeaf);
                leavesInIEDs.Add(newLeaf);

                //The following code stops the TestSet to give a warning message "Clash in the object definitions. Invalid IED Configuration!" 
                //When a double point binary output has same name (as right now we are using $state$ or $operate$)  in leaves list along with the
                //native Status point, we create conflict in the SCD. So in this case, we will give the native status point as $state$1 or $operate$1
                leafsWithSamedDos = dtset.Leaves.Where(x => x.LeafName.Equals("GGIO1" + "$" + sFcVal + "$" + sdodaNtype[1] + "$" + sdodaNtype[2]));
                // Only the first dataset leaf with the unnumbered name is renamed, by appending
                // "1" to the DO part, e.g. GGIO1$ST$DPCSO$stVal becomes GGIO1$ST$DPCSO1$stVal and
                // GGIO1$MX$AnIn$instMag$f becomes GGIO1$MX$AnIn1$instMag$f.
                if (leafsWithSamedDos.Count() > 0)
                    leafsWithSamedDos.ElementAt(0).LeafName = "GGIO1" + "$" + sFcVal + "$" + (sdodaNtype[1].Contains("$") ? sdodaNtype[1].Insert(sdodaNtype[1].IndexOf("$"), "1") : sdodaNtype[1] + "1") + "$" + sdodaNtype[2];

                // A separate LEAF with the same name as the LD attribute leaf goes into the
                // dataset. da.SclLeaf points to this one, and DeleteNativeLeaf finds leaves by its
                // name.
                LEAF sdaLeaf = new LEAF();
                sdaLeaf.LeafName = sdoName + "$" + sdodaNtype[2];
                sdaLeaf.LDName = da.Dataset.LDName;
                sdaLeaf.IEDName = da.Dataset.IEDName;
                sdaLeaf.Label = da.DefaultLabel;
                sdaLeaf.IEC61850_Type = sdodaNtype[0];
                sdaLeaf._isUserDefined = true;
                dtset.Leaves.Add(sdaLeaf);
                da.SclLeaf = sdaLeaf;

                sdaLeaf._parentDAForRptItem.Add(da);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the highest number suffixed to doname among leaves under GGIO1$FC that also
        /// contain "$" + daname, or 0 if there are none. The DO match ignores case but the
        /// attribute match does not, so numbering is counted per DO name and attribute pair.
        /// Existing GGIO1$MX$AnIn1$instMag$f and GGIO1$MX$AnIn3$instMag$f give 3 for "AnIn" and
        /// "f".
        /// </summary>
        private static int GetLastDoID(LogicalDevice ld, string doname, string daname, string sFcVal, List<LEAF> leavesInIEDs)
        {
            int lastid = 0;
            IEnumerable<LEAF> sameDoLEaves = from x in leavesInIEDs
                                             where x.LeafName.ToUpper().Contains(("GGIO1$" + sFcVal + "$" + doname).ToUpper())
                                                 && x.LeafName.Contains("$" + daname)
                                             select x;

            if (sameDoLEaves.Count() > 0)
            {
                int templid = 0;
                string lastnames = "";
                foreach (var leaf in sameDoLEaves)
                {
                    // The numbered DO name is the third '$' segment, after GGIO1 and the FC. A
                    // suffix that is not an integer is ignored.
                    lastnames = leaf.LeafName.Split('$')[2];
                    if (lastnames.Length > doname.Length)
                    {
                        lastnames = lastnames.Substring(doname.Length);
                        if (int.TryParse(lastnames, out templid))
                            lastid = Math.Max(lastid, templid);
                    }
                }

                return lastid;
            }
            else
                return 0;
        }

        /// <summary>
        /// Returns { native type, DO name (may be "DO$sub-object"), attribute name, FC }.
        /// UnRecognized gives null.
        /// </summary>
        private static string[] GetNativeType(DA da)
        {
            string[] dtypes = new string[4];

            switch (da.DataType)
            {
                case DA.DataTypes.Boolean:
                    dtypes[0] = "RT_BOOL";
                    dtypes[1] = "Ind";
                    dtypes[2] = "stVal";
                    dtypes[3] = "ST";
                    break;

                case DA.DataTypes.Quality:
                case DA.DataTypes.Bitstring:
                    dtypes[0] = "RT_BIT_STRING";
                    dtypes[1] = "Ind";
                    dtypes[2] = "q";
                    dtypes[3] = "ST";
                    break;

                case DA.DataTypes.Integer:
                    dtypes[0] = "RT_INTEGER";
                    dtypes[1] = "IntIn";
                    dtypes[2] = "stVal";
                    dtypes[3] = "ST";
                    break;

                case DA.DataTypes.UInt:
                case DA.DataTypes.Long:
                    dtypes[0] = "RT_LONG";
                    dtypes[1] = "SPCSO";
                    dtypes[2] = "sboTimeout";
                    dtypes[3] = "CF";
                    break;

                case DA.DataTypes.Float:
                    dtypes[0] = "RT_FLOATING_POINT";
                    dtypes[1] = "AnIn$instMag";
                    dtypes[2] = "f";
                    dtypes[3] = "MX";
                    break;

                case DA.DataTypes.CodedEnum:
                    dtypes[0] = "RT_dbpos";
                    dtypes[1] = "DPCSO";
                    dtypes[2] = "stVal";
                    dtypes[3] = "ST";
                    break;
                
                case DA.DataTypes.OctetString:
                    dtypes[0] = "RT_OCTET_STRING";
                    dtypes[1] = "SPCSO$origin";
                    dtypes[2] = "orIdent";
                    dtypes[3] = "ST";
                    break;
                
                case DA.DataTypes.VisibleString:
                case DA.DataTypes.RTUTF8STRING:
                    dtypes[0] = "RT_VISIBLE_STRING";
                    dtypes[1] = "Ind";
                    dtypes[2] = "d";
                    dtypes[3] = "DC";
                    break;

                case DA.DataTypes.UTCTimeStamp:
                case DA.DataTypes.GeneralTime:
                case DA.DataTypes.TimeStamp:
                    dtypes[0] = "RT_UTC_TIME";
                    dtypes[1] = "Ind";
                    dtypes[2] = "t";
                    dtypes[3] = "ST";
                    break;

                //Not Recognized....
                case DA.DataTypes.UnRecognized:
                    dtypes = null;
                    break;
            }
            return dtypes;
        }

        /// <summary>
        /// Only user-defined DAs are handled, and da.SclLeaf must be set, as AddNativeLeaf does.
        /// </summary>
        public static void DeleteNativeLeaf(DA da, LogicalDevice parentLD)
        {
            IEnumerable<LEAF> leafForThis;
            if (da.ItemSource == DA.ItemSrc.userDefined)
            {
                leafForThis = da.Dataset.Leaves.Where(x => x.LeafName.Equals(da.SclLeaf.LeafName));
                if (leafForThis.Count() > 0)
                    da.Dataset.Leaves.Remove(leafForThis.ElementAt(0));

                // With no LD, only the dataset leaf is removed.
                if (parentLD == null)
                    return;

                //handle those object defined with two '$', and remove three LEAFs in total..SPCSO1$SPCSO1$blkOpn$CF
                if (da.SclLeaf.LeafName.Contains("$"))
                {
                    string[] cnames = da.SclLeaf.LeafName.Split('$');
                    // Names with more than three '$' parts remove the LD leaf named by the first
                    // three parts and every leaf under it, so GGIO1$ST$Ind1$stVal removes GGIO1$ST$Ind1 and
                    // GGIO1$ST$Ind1$stVal. The GGIO1 and GGIO1$FC leaves always stay.
                    if (cnames.Length > 3)
                    {
                        string sdo = cnames[0] + "$" + cnames[1] + "$" + cnames[2];
                        // Materialised first so the removals do not change the sequence still
                        // being read.
                        var lists = parentLD.Leaves.Where(x => x.LeafName.Equals(sdo) || x.LeafName.StartsWith(sdo + "$")).ToList();
                        for (int i = 0; i < lists.Count; i++)
                            parentLD.Leaves.Remove(lists[i]);
                    }
                }
            }
        }
    }
}
