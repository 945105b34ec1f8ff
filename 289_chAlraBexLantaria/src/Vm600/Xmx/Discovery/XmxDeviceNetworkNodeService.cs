using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    public class XmxDeviceNetworkNodeService : NetworkNodeService
    {
        protected override void OnAddingService(INetworkService service)
        {
            service.EndPointsChanged += OnEndPointsChanged;
        }

        protected override void OnRemovingService(INetworkService service)
        {
            service.EndPointsChanged -= OnEndPointsChanged;
        }

        private void OnEndPointsChanged(INetworkService sender, System.EventArgs args)
        {
            InvokeEndPointsChanged();
        }
    }
}
