/*
 * A serializable list of domain entries, searched one by one by server and domain name.
 */
using System;
using System.Collections.Generic;

namespace Obsaro
{
    [Serializable()]
    public class DomainStructCollection : System.Collections.CollectionBase
    {
        public void AddDomain(XML_DOMAIN_Struct Domain)
        {
            List.Add(Domain);
        }

        public bool FindDomainByName(string ServerName,string DomainName, out XML_DOMAIN_Struct _Dom)
        {
            // Returns true on the first entry that matches both names. When none match, _Dom holds
            // the last entry checked, or a new struct if the list is empty.
            _Dom = new XML_DOMAIN_Struct();
            for (int i = 0; i < List.Count; i++)
            {
                _Dom = (XML_DOMAIN_Struct)List[i];
                if (_Dom.SrvrName.Equals(ServerName) && _Dom.domName.Equals(DomainName))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
