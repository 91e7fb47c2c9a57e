using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace WindowsExplorer
{
    public enum ResourceScope
    {
        RESOURCE_CONNECTED = 1,
        RESOURCE_GLOBALNET,
        RESOURCE_REMEMBERED,
        RESOURCE_RECENT,
        RESOURCE_CONTEXT
    }

    public enum ResourceType
    {
        RESOURCETYPE_ANY,
        RESOURCETYPE_DISK,
        RESOURCETYPE_PRINT,
        RESOURCETYPE_RESERVED
    }

    public enum ResourceUsage
    {
        RESOURCEUSAGE_CONNECTABLE = 0x00000001,
        RESOURCEUSAGE_CONTAINER = 0x00000002,
        RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
        RESOURCEUSAGE_SIBLING = 0x00000008,
        RESOURCEUSAGE_ATTACHED = 0x00000010,
        RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
    }

    public enum ResourceDisplayType
    {
        RESOURCEDISPLAYTYPE_GENERIC,
        RESOURCEDISPLAYTYPE_DOMAIN,
        RESOURCEDISPLAYTYPE_SERVER,
        RESOURCEDISPLAYTYPE_SHARE,
        RESOURCEDISPLAYTYPE_FILE,
        RESOURCEDISPLAYTYPE_GROUP,
        RESOURCEDISPLAYTYPE_NETWORK,
        RESOURCEDISPLAYTYPE_ROOT,
        RESOURCEDISPLAYTYPE_SHAREADMIN,
        RESOURCEDISPLAYTYPE_DIRECTORY,
        RESOURCEDISPLAYTYPE_TREE,
        RESOURCEDISPLAYTYPE_NDSCONTAINER
    }

    /// <summary>
    /// Lists the Windows-network (SMB) disk resources this host knows: the shares mounted on it,
    /// read from its mount table. With RESOURCEDISPLAYTYPE_NETWORK it lists the network provider
    /// as "name|RESOURCEDISPLAYTYPE_NETWORK" followed by each computer as
    /// "\\computer|RESOURCEDISPLAYTYPE_SERVER". With RESOURCEDISPLAYTYPE_SERVER it lists the
    /// computer given as ServerName ("\\computer") and then each of its shares as
    /// "\\computer\share-share". A host without such shares gives an empty list.
    /// </summary>
    public class ServerEnum : IEnumerable
    {
        public const string WindowsNetworkName = "Microsoft Windows Network";
        private const string MountTable = "/proc/mounts";

        private List<string> aData = new List<string>();

        public ServerEnum(ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType, string ServerName)
        {
            if (type != ResourceType.RESOURCETYPE_DISK && type != ResourceType.RESOURCETYPE_ANY)
                return;

            // Server name to its share names, in the order the mount table lists them.
            List<string> servers = new List<string>();
            Dictionary<string, List<string>> shares = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] share in ReadNetworkShares())
            {
                if (!shares.ContainsKey(share[0]))
                {
                    servers.Add(share[0]);
                    shares[share[0]] = new List<string>();
                }
                if (!shares[share[0]].Contains(share[1]))
                    shares[share[0]].Add(share[1]);
            }

            if (displayType == ResourceDisplayType.RESOURCEDISPLAYTYPE_NETWORK)
            {
                if (servers.Count == 0)
                    return;
                aData.Add(WindowsNetworkName + "|" + ResourceDisplayType.RESOURCEDISPLAYTYPE_NETWORK);
                foreach (string server in servers)
                    aData.Add("\\\\" + server + "|" + ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER);
            }
            else if (displayType == ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER)
            {
                string server = (ServerName ?? "").TrimStart('\\');
                List<string> serverShares;
                if (!shares.TryGetValue(server, out serverShares))
                    return;
                aData.Add("\\\\" + server);
                foreach (string share in serverShares)
                    aData.Add("\\\\" + server + "\\" + share + "-share");
            }
        }

        /// <summary>
        /// Server and share of every SMB file system mounted on this host.
        /// </summary>
        private static IEnumerable<string[]> ReadNetworkShares()
        {
            if (!File.Exists(MountTable))
                yield break;
            foreach (string line in File.ReadAllLines(MountTable))
            {
                // device mount-point type options ...; the device of an SMB mount is //server/share.
                string[] fields = line.Split(' ');
                if (fields.Length < 3)
                    continue;
                string fsType = fields[2];
                if (fsType != "cifs" && fsType != "smb3" && fsType != "smbfs")
                    continue;
                string device = fields[0].Replace("\\040", " ").Replace('\\', '/');
                string[] parts = device.TrimStart('/').Split(new char[] { '/' }, 2);
                if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0)
                    continue;
                yield return new string[] { parts[0], parts[1].TrimEnd('/') };
            }
        }

        public IEnumerator GetEnumerator()
        {
            return aData.GetEnumerator();
        }
    }
}
