/*
 * Handles anonymous authentication settings by returning a UserIdentity built with no token, which
 * the OPC UA stack treats as anonymous; the setting's contents are not read.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.AuthenticationFactory;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.UserIdentityFactory;

public class AnonymousUserIdentityFactory : IUserIdentityFactory
{
    public int Priority => 1024;

    public bool IsApplicable(OpcUaAuthentication opcUaAuthentication) =>
        opcUaAuthentication is OpcUaAnonymousAuthentication;

    public UserIdentity CreateUserIdentity(OpcUaAuthentication opcUaAuthentication)
    {
        return new UserIdentity();
    }
}
