/*
 * Small value types for multicast groups and source addresses. None of them has layout attributes,
 * so they stay managed-only and are never marshaled.
 */
using System;

namespace Obsaro
{
    public struct dicoverIGMP
    {
        public String srcIPAddress;
        public String multiIPAddress;
    }

    public struct IGMPItem
    {
        public String multiIPAddress;
        /// <summary>
        /// Copying an IGMPItem copies the List reference, so both copies share one list, and a
        /// default IGMPItem holds a null list; F6IGMPGroup behaves the same.
        /// </summary>
        public System.Collections.Generic.List<String> srcIPAddress;
    }

    public struct F6IGMPGroup
    {
        public String multicastIP;
        public System.Collections.Generic.List<string> srcIP;
    }

    public struct F6SrcInfo
    {
        public String f6Identifier;
        public String multicastAddress;
        public String srcAddress;
    }

    public struct PCSimInfo
    {
        public String filePath;
        public String CBName;
        public String datSetName;
        public String appID;
        public String iedName;
        public String gooseType;
        public String confRev;
    }
}
