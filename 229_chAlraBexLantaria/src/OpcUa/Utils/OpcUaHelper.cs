using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.AuthenticationFactory;
using Calrito.Opc.Ua.Client;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Utils;

public static class OpcUaHelper
{
    public static UaApplication CreateOpcUaApplication()
    {
        var configuration = new ApplicationConfiguration
        {
            ApplicationName = AppDomain.CurrentDomain.FriendlyName,
            ApplicationType = ApplicationType.Client,
            ClientConfiguration = new ClientConfiguration()
        };
        return new UaApplication(configuration);
    }

    public static ClientSession CreateOpcUaSession(UaApplication application, IOpcUaDevice opcUaDevice)
    {
        if (application == null) throw new ArgumentNullException(nameof(application));
        if (opcUaDevice == null) throw new ArgumentNullException(nameof(opcUaDevice));

        UserIdentity userIdentity = UserIdentityFactoryManager.Instance.CreateUserIdentity(opcUaDevice.Authentication);
        return new ClientSession(application, opcUaDevice.OpcUaServerUrl, userIdentity)
        {
            SessionName = opcUaDevice.Name
        };
    }
}
