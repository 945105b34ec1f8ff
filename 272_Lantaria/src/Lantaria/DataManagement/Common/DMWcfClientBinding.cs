using System.ServiceModel;

namespace Lantaria.DataManagement.Common
{
    public class DMWcfClientBinding
    {
        public string Name { get; set; }

        public long MaxReceivedMessageSize { get; set; } = 65536;

        public int MaxConnections { get; set; } = 10;

        public SecurityMode Security { get; set; } = SecurityMode.Transport;

        public TcpClientCredentialType TransportProtection { get; set; } = TcpClientCredentialType.Windows;

        public MessageCredentialType MessageCredential { get; set; } = MessageCredentialType.Windows;
    }
}
