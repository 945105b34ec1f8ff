using System.Net;

namespace Lantaria.Discovery.Bonjour.Discover
{
    public partial class BonjourService
    {
        public BonjourService(BonjourNodeIdentifier identifier, string serviceType, string domain, ushort port)
            : this(identifier, serviceType, domain, new[] { new IPEndPoint(IPAddress.Any, port) }, null)
        {
        }
    }
}
