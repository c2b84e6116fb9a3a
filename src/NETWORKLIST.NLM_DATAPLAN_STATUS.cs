/*
 * Sequential layout with Pack=4 gives 56 bytes: 16 for the Guid, 12 for the usage data, five uints
 * and an 8-byte _FILETIME, in this order.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=4), ComVisible(true)]
    public struct NLM_DATAPLAN_STATUS
    {
        public Guid InterfaceGuid;
        public NLM_USAGE_DATA UsageData;
        public uint DataLimitInMegabytes;
        public uint InboundBandwidthInKbps;
        public uint OutboundBandwidthInKbps;
        public _FILETIME NextBillingCycle;
        public uint MaxTransferSizeInMegabytes;
        public uint Reserved;
    }
}
