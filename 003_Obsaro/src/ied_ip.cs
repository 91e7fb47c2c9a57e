/*
 * Holders for a device name with its IP strings, and for an original and modified device name.
 */
using System.Collections.Generic;

namespace Obsaro
{
    public class ied_ipColl
    {
        public string iedName { get; set; }

        public List<string> iedIP { get; set; }
    }

    public class ied_ip
    {
        public string iedOrginal { get; set; }

        public string iedModified { get; set; }
    }
}
