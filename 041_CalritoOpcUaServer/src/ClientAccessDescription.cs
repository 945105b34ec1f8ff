using System;

namespace Calrito.Opc.Ua.Server
{
    public class ClientAccessDescription
    {
        public ClientAccessDescription(string clientKey, int retryInterval)
        {
            ClientKey = clientKey;
            RetryInterval = retryInterval;
            LastAttempt = DateTime.MinValue;
        }

        public string ClientKey { get; }

        public int FailedAttempts { get; set; }

        public int DelayIncrements { get; set; }

        public int RetryInterval { get; set; }

        public DateTime LastAttempt { get; set; }

        public bool Stopped { get; set; }
    }
}
