/*
 * Keeps domain records in a serializable list and finds one by an exact, case-sensitive match on
 * both server name and domain name.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Obsaro
{
    [Serializable]
    public class DomainStructCollection : CollectionBase
    {
        public void AddDomain(XML_DOMAIN_Struct Domain)
        {
            List.Add(Domain);
        }

        public bool FindDomainByName(string ServerName, string DomainName, out XML_DOMAIN_Struct _Dom)
        {
            _Dom = new XML_DOMAIN_Struct();
            for (int i = 0; i < List.Count; i++)
            {
                _Dom = (XML_DOMAIN_Struct)List[i];
                if (_Dom.SrvrName.Equals(ServerName) && _Dom.domName.Equals(DomainName))
                    return true;
            }

            // When nothing matches, _Dom still holds the last element tested, or the new instance
            // made before the loop if the list is empty.
            return false;
        }
    }
}
