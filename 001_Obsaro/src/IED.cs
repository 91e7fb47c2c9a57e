using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Obsaro
{
    /// <summary>
    /// A device's logical devices, kept in CollectionBase.List. Add keeps DomainName unique,
    /// compared ignoring case under the current culture. Clone copies only part of this object's
    /// state.
    /// </summary>
    [Serializable]
   public class IED : CollectionBase, ICloneable, IEnumerable<LogicalDevice>
    {                
        /// <summary>
        /// volatile makes a write from one thread visible to readers on another thread; it gives no
        /// atomic read-modify-write.
        /// </summary>
        volatile bool _isModifiedByUser;

        string _sIEDName;

        string _sMACAddress;

        string _sIPAddress;

        /// <summary>
        /// New objects start with the compare status New, and Clone does not carry the current
        /// status over.
        /// </summary>
        IEDs.CompareStatuses _CompareStatus = IEDs.CompareStatuses.New;

        bool bIsDisplayed;

        bool bEnablePCSimulation;

        bool _HasConfiguration = true;

        bool bEnableRuntime = true;

        int _ServerIndex ;

        string _accessPointName= "";

        /// <summary>
        /// volatile covers only replacing the list reference, not adding to or removing from the
        /// list itself.
        /// </summary>
        volatile List<DataSet> _GSSEDatasets;
        


        /// <summary>
        /// Parameterized constructor
        /// </summary>
        /// <param name="IEDName">Input the IEDName as String</param>
        /// <param name="MACAddress">Input the MACAddress as String</param>
        /// <param name="IPAddress">Input the IPAddress as String</param>
       public IED(String IEDName, String MACAddress, String IPAddress)
        {
            _sIEDName = IEDName;
            _sMACAddress = MACAddress;
            _sIPAddress = IPAddress;
            _GSSEDatasets = new List<DataSet>();
        }
       
        /// <summary>
        /// Default constructor
        /// </summary>
        public IED()
        {
            _GSSEDatasets = new List<DataSet>();
        }

        public string AccessPointName
        {
            get
            {
                return this._accessPointName;
            }
            set
            {
                this._accessPointName = value;
            }
        }

        public int ServerIndex
        {
            get
            {
                return this._ServerIndex;
            }
            set
            {
                this._ServerIndex = value;
            }
        }

       public bool HasConfiguration
       {
           get
           {
               return this._HasConfiguration;
           }
           set
           {
               _HasConfiguration = value;
           }
       }


        public bool EnablePCSimulation
        {
            // Get the enablePCSimulation
            get
            {
                return bEnablePCSimulation;
            }
            //Set the enablePCSimulation
            set
            {
                bEnablePCSimulation = value;
            }

        }

        public bool IsModifiedByUser
        {
            // Get the modified-by-user flag
            get
            {
                return _isModifiedByUser;
            }
            // Set the modified-by-user flag
            set
            {
                _isModifiedByUser = value;
            }                 
        }

        public bool IsDisplayed
        {
            // Get the displayed flag
            get
            {
                return bIsDisplayed;
            }
            // Set the displayed flag
            set
            {
                bIsDisplayed = value;
            }
        }

        public bool EnableRuntime
        {
            get
            {
                return this.bEnableRuntime; 
            }
            set
            {
                this.bEnableRuntime = value;
            }


        }

        public String Name
        {
            // Get the IED Name
            get
            {
                return _sIEDName;
            }           
            // Set the IED Name
            set
            {
                _sIEDName = value;
            }
            
        }



        //Property to set/ Get the MAC Address of the IED
        public String MACAddress
        {
            get
            {
                return _sMACAddress;
            }
            set
            {
                _sMACAddress = value;
            }

        }

        //Property to set/ Get the IP Address of the IED
        public String IPAddress
        {
            get
            {
                return _sIPAddress;
            }
            set
            {
                _sIPAddress = value;
            }

        }


        /// <summary>
        /// Get or Set GsseDataset
        /// </summary>
        public List<DataSet> GSSEDatasets
        {
            get
            {
                return _GSSEDatasets;
            }
            set
            {
                _GSSEDatasets = value;
            }

        }


        /// <summary>
        /// Enumerates the logical devices, so that foreach over an IED gives LogicalDevice items.
        /// </summary>
        public new IEnumerator<LogicalDevice> GetEnumerator()
        {
            foreach (object ld in this.List)
                yield return ld as LogicalDevice;
        }

       /// <summary>
       /// Indexer property which is used to do the Indexing Operation.
       /// </summary>       
        public LogicalDevice this[int Index]
        {
            get
            {
                // An index at or past Count yields null rather than an exception; a negative index
                // still reaches List and throws.
                if (this.List.Count > Index)
                {                                        
                    return this.List[Index] as LogicalDevice;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Out-of-range writes are ignored without notice. A write here replaces the entry
                // without the DomainName check that Add performs.
                if (this.List.Count > Index)
                {
                    this.List[Index] = value;
                }
            }
        }


       /// <summary>
       ///Property to Get and Set the Compare status
       /// </summary>
       public IEDs.CompareStatuses CompareStatus
       {
           get
           {
               return _CompareStatus;
           }
           set
           {
               _CompareStatus = value;
           }
       }
       
       /// <summary>
       ///Indexer Property used to get the Logical Device Object based on Domain Name
       /// </summary>
        public LogicalDevice this[string DomainName]
        {
            get
            {
                // Matches DomainName ignoring case under the current culture; returns the first
                // match in list order, or null when none.
                var LDsByDomainName = from LDn in this.List.Cast<LogicalDevice>()
                                      where LDn.DomainName.Equals(DomainName, StringComparison.CurrentCultureIgnoreCase)
                                      select LDn;
                if (LDsByDomainName.Count() == 0)
                {
                    return null;
                }
                else
                {
                    return LDsByDomainName.ElementAt(0);
                }
            }
        
        }



        /// <summary>
        /// Method to add the Item to the IED List.        
        /// </summary>
        /// <param name="Item">Logical Device Object to Add</param>
        public void Add(LogicalDevice Item)
        {
            // Adding the same instance again, or a device whose DomainName matches an existing one
            // ignoring case, is ignored without notice, so the first entry wins.
            if (this.List.Contains(Item) == true)
            {
                return;
            }

            for (int Index = 0; Index < this.List.Count; Index++)
            {
                if ((this.List[Index] as LogicalDevice).DomainName.Equals(Item.DomainName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

            }

            this.List.Add(Item);
        }


        /// <summary>
        /// Method to Remove the item from thelogical Device collection
        /// </summary>
        /// <param name="Item">Logical Device Object to be Removed</param>
        public void Remove(LogicalDevice Item)
        {
            // Removal by reference comes first; failing that, the first entry with the same
            // DomainName is removed, so a different instance for the same domain still removes the
            // stored one.
            if (this.List.Contains(Item) == true)
            {
                this.List.Remove(Item);
                return;
            }
            
           for (int Index = 0; Index < this.List.Count; Index++)
            {
                if ((this.List[Index] as LogicalDevice).DomainName.Equals(Item.DomainName, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.List.RemoveAt(Index);
                    return;
                }

            }
        }

        /// <summary>
        /// Method to Remove the Item from the Logical Device Name
        /// </summary>
        /// <param name="LDName">Domain Name of the Logical Device to be Removed</param>
        public void Remove(String LDName)
        {
            // Only the first match is removed; since Add keeps names unique, there is at most one.
            for (int Index = 0; Index < this.List.Count; Index++)
            {
                if ((this.List[Index] as LogicalDevice).DomainName.Equals(LDName, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.List.RemoveAt(Index);
                    return;
                }

            }
        }

        /// <summary>
        /// To Get the Logical Device based on the Logical Name 
        /// </summary>
        /// <param name="LdName">Logical Name to be queired</param>
        /// <returns>Logical Device Object</returns>
        public  LogicalDevice GetLdByLDName(string LdName)
        {
            // Searches by LDName, not DomainName; returns the first case-insensitive match or
            // null.
            var LDsByLdName = from LDn in this.List.Cast<LogicalDevice>()
                              where LDn.LDName.Equals(LdName, StringComparison.CurrentCultureIgnoreCase)
                              select LDn;
            if (LDsByLdName.Count() == 0)
            {
                return null;
            }
            else
            {                
                return LDsByLdName.ElementAt(0);
            }
        }

        /// <summary>
        /// Method to get All the Logical Devices available in the IED.
        /// </summary>
        /// <returns>Logical Device array</returns>
        public IEnumerable<LogicalDevice> GetLDs()
        {
            // The query is deferred over the live list, so adding or removing devices while a
            // caller enumerates it throws InvalidOperationException.
            return from LDn in this.List.Cast<LogicalDevice>() select LDn;
        }


        public LEAF FindLeaf  (string LeafName)
        {            
            // Leaves of every logical device are gathered in list order; the first leaf whose name
            // matches exactly, case included, is returned, or null when none.
            var Leaves = new List<LEAF>();
            for (int Index = 0; Index < this.List.Count; Index++)
            {
                Leaves.AddRange((this.List[Index] as LogicalDevice).Leaves);
            }

            var Leaf = from lf in Leaves.Cast<LEAF>()
                         where lf.LeafName == LeafName
                         select lf;

            if (Leaf != null && Leaf.Count() > 0)
            {
                return Leaf.ElementAt(0);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Method to find GSSE dataset based on Application ID
        /// </summary>
        /// <param name="AppID">Application ID of the GSSE DataSet</param>
        /// <returns>DataSet Object</returns>
        public DataSet FindGSSEDataset(string AppID)
        {
            // Application ID comparison is exact and case-sensitive, unlike the logical device
            // lookups; a stored dataset with a null ApplicationID throws here.
            var dataSets = from dtst in this._GSSEDatasets.Cast<DataSet>()
                           where dtst.ApplicationID.Equals(AppID)
                           select dtst;

            if (dataSets != null && dataSets.Count() > 0)
            {
                return dataSets.ElementAt(0);
            }

            return null;
        }
        

        /// <summary>
        /// Method to Clone the Collection Object
        /// /// </summary>
        /// <returns>Cloned Object of IED</returns>
        public Object Clone()
        {
            // The clone gets the name, addresses, access point, server index and a clone of every
            // logical device. Flags, compare status and GSSE datasets are not copied and take
            // their defaults: New, HasConfiguration and EnableRuntime true, the other flags false,
            // and an empty dataset list.
            IED ied = new IED(this.Name, this.MACAddress, this.IPAddress);
            ied.AccessPointName = this.AccessPointName;
            ied.ServerIndex = this.ServerIndex;

            foreach (LogicalDevice ld in this)
            {
                ied.Add((LogicalDevice)ld.Clone());
            }

            return ied;
        }
    }       
}
