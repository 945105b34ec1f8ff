/*
 * Turns a user authentication setting into an OPC UA identity that holds a user name token.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Configuration.Security.Authentication.UserIdentityFactory;

public class UserPasswordUserIdentityFactory : AuthenticationFactory.IUserIdentityFactory
{
    public int Priority => 1024;

    public bool IsApplicable(OpcUaAuthentication opcUaAuthentication) =>
        opcUaAuthentication is OpcUaUserAuthentication;

    public UserIdentity CreateUserIdentity(OpcUaAuthentication opcUaAuthentication)
    {
        var userAuth = (OpcUaUserAuthentication)opcUaAuthentication;

        // The password goes into DecryptedPassword as plain text; nothing here encrypts it.
        return new UserIdentity(new UserNameIdentityToken
        {
            UserName = userAuth.UserName,
            DecryptedPassword = userAuth.Password!
        });
    }
}
