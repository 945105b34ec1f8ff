/*
 * Wraps the host service's main service connection with calls that say hello and read the informal
 * and interface versions. It subscribes to no server notifications, so both notification hooks are
 * empty.
 */
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core
{
    public class HostServiceMainServiceProvider : BaseProvider<IHostServiceMainService, IHostServiceMainService>
    {
        private readonly HostServiceClient _hostServiceClient;
        public HostServiceMainServiceProvider(ClientConnection<IHostServiceMainService> clientConnection, HostServiceClient hostServiceClient) : base(clientConnection)
        {
            // A null client is rejected at construction with ArgumentNullException.
            _hostServiceClient = hostServiceClient ?? throw new ArgumentNullException(nameof(hostServiceClient));
        }

        public void Hello() => Service.Hello();

        public string GetInformalVersion()
        {
            // Unwraps the reply's Version string; the interface version below is unwrapped the
            // same way but as a Version.
            return Service.GetInformalVersion().Version;
        }
        public Version GetInterfaceVersion()
        {
            return Service.GetInterfaceVersion().Version;
        }

        protected override void SubscribeToServerNotifications()
        {
        }

        protected override void UnsubscribeFromServerNotifications()
        {
        }
    }
}
