using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obsaro
{
    public class IPSegment
    {
        private uint _ip;
        private uint _mask;

        public IPSegment(string ip, string mask)
        {
            _ip = IpHelpers.ParseIp(ip);
            _mask = IpHelpers.ParseIp(mask);
        }

        public uint NumberOfHosts
        {
            get { return ~_mask + 1; }
        }

        public uint NetworkAddress
        {
            get { return _ip & _mask; }
        }

        public uint BroadcastAddress
        {
            get { return NetworkAddress + ~_mask; }
        }

        public IEnumerable<uint> Hosts()
        {
            // The network and broadcast addresses are excluded. A /31 or /32 mask yields no hosts.
            for (var host = NetworkAddress + 1; host < BroadcastAddress; host++)
                yield return host;
        }
    }

    public static class IpHelpers
    {
        public static string ToIpString(this uint value)
        {
            //Creating the wildcard
            uint wildcard = 0xff000000;

            string[] currentKey = new string[4];

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    //Binary AND the IP with wildcard to determine the ip value for that octet
                    uint key = (value & wildcard) >> ((3 - i) * 8);

                    //Shifting the wildcard to reflect the next ip Octect, read from left to right
                    wildcard >>= 8;

                    //Converting the octet to string representation and storing it in an array
                    currentKey[i] = key.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch
            {
            }

            //Joining all the Octect with '.' to get the ip in x.x.x.x notation.
            return string.Join(".", currentKey);
        }

        public static uint ParseIp(this string ipAddress)
        {
            uint ipInuint = 0;

            try
            {
                // Any parse failure, such as a null string, fewer than four parts or an octet that
                // is not a number, is swallowed. The partly built value is returned, and 0 if the
                // very first part fails.
                string[] address = ipAddress.Split('.');
                for (int i = 0; i < 4; ++i)
                {
                    // Each part is shifted in as the next 8 bits. A part above 255 is not rejected
                    // and carries into the higher octet.
                    ipInuint = (ipInuint << 8) + uint.Parse(address[i]);
                }
            }
            catch
            {
            }
            return ipInuint;
        }
    }
}
