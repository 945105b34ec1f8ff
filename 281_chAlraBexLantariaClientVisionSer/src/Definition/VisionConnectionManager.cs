using System.Net;
using ch.AlraBex.Lantaria.Communication.Client;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    public class VisionConnectionManager
    {
        private ClientConnection<IVisionService> _clientConnection;

        private IVisionService _visionService;

        public static IPAddress HostAddress { get; set; } = IPAddress.Loopback;

        public static ushort HostPort { get; set; }

        public static string HostCertificateCn { get; set; } = "Vision";

        public IVisionService GetProvider()
        {
            if (_clientConnection == null)
            {
                _clientConnection = new ClientConnection<IVisionService>(HostAddress, HostPort, HostCertificateCn);
                _visionService = _clientConnection.GetService<IVisionService>();
                _clientConnection.InitializeConnection();
            }

            return _clientConnection.ConnectionStatus == ConnectionStatus.Connected ? _visionService : null;
        }
    }
}
