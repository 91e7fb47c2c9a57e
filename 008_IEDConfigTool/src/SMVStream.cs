/*
 * Describes a named sampled-value stream: its list of VI values and, once mapped, the SMVControl
 * and IED name it is tied to.
 */
using System;
using System.Collections.Generic;


namespace IED_Config_Tool
{

    [Serializable]
    public class SMVStream
    {
        string _name;
        SMVControl cblock;
        /// <summary>
        /// The mapping flag defaults to false, and setting MappedCB or MappedIED does not change
        /// it.
        /// </summary>
        bool _isMapped;
        string _mappedIED;

        /// <summary>
        /// A public field initialised here, so values can be added at once; it is only null if
        /// something replaces it with null.
        /// </summary>
        public List<VI> Values = new List<VI>();
      
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        public SMVControl MappedCB
        {
            set { cblock = value; }
            get { return cblock; }
        }

        public bool IsMapped
        {
            get { return _isMapped; }
            set { _isMapped = value; }
        }

        public string MappedIED
        {
            get { return _mappedIED; }
            set { _mappedIED = value; }
        }
      
        public SMVStream()
        {
            
        }

    }




}
