using System;
using Opc.Ua;

namespace Calrito.Opc.Ua.Server
{
    public class ReverseConnectDetails
    {
        public ReverseConnectDetails(Uri clientUrl, int timeout, int maxSessionCount, bool isConfigurationEntry, bool enabled)
        {
            ClientUrl = clientUrl;
            Timeout = timeout;
            MaxSessionCount = maxSessionCount;
            IsConfigurationEntry = isConfigurationEntry;
            Enabled = enabled;
            LastState = ReverseConnectStatus.Closed;
        }

        public Uri ClientUrl { get; }

        public int Timeout { get; }

        public int MaxSessionCount { get; }

        public bool IsConfigurationEntry { get; }

        public bool Enabled { get; set; }

        public ReverseConnectStatus LastState { get; set; }

        public DateTime RejectTime { get; set; }

        public ServiceResult ServiceResult { get; set; }
    }
}
