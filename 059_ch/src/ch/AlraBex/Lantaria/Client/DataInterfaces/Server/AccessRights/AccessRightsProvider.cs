/*
 * Wraps the access-rights service in synchronous client calls for password changes, token checks,
 * login and logout. Each method builds a request object, calls the service supplied by the base
 * provider and unwraps the reply. The username and password login validates an identity and, only
 * when the returned principal is valid, fetches the server's rights prefix and applies it to that
 * principal's roles. Logout applies the same prefix to the default principal. The server
 * notification hooks do nothing here.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.AccessRights
{
  public class
    AccessRightsProvider : BaseProvider<IAccessRightsService, IServerInformationService>,
    IAccessRightsProvider
  {
    public AccessRightsProvider(ClientConnection<IServerInformationService> clientConnection) :
      base(clientConnection)
    {
    }

    public void ChangePassword(string userName, string newPassword)
    {
      this.Service.ChangePassword(new ChangePasswordRequest(userName, newPassword));
    }

    public bool IsAccessValid(string accessToken)
    {
      return (this.Service.IsAccessValid(new IsAccessValidRequest(accessToken))).IsValid;
    }

    public (LantariaPrincipal Principal, string AccessToken) ValidateAccess(LantariaIdentity userIdentity)
    {
      ValidateAccessReply validateAccessReply = this.Service.ValidateAccess(new ValidateAccessRequest(userIdentity));
      return (Principal: validateAccessReply.Access, AccessToken: validateAccessReply.AccessToken);
    }

    /// <summary>
    /// Returns true with a prefixed principal when the login succeeds. On failure it returns false
    /// and sets the principal to null, but keeps whatever access token the reply carried.
    /// </summary>
    public bool ValidateAccess(string userName, string password,
      out (LantariaPrincipal Principal, string AccessToken) access)
    {
      LantariaIdentity identity = LantariaIdentity.CreateUserIdentity(userName, password);
      access = ValidateAccess(identity);
      if (AccessRightsUtility.IsValidPrincipal(access.Principal))
      {
        // Only add the roles, if the login was successful
        string prefix = GetRightsPrefix();
        access.Principal.PrefixRoles(prefix);

        return true;
      }

      // Nulls the principal so that callers cannot act on an invalid identity after a false
      // return.
      access.Principal = null;
      return false;
    }

    public string GetRightsPrefix()
    {
      return (this.Service.GetRightsPrefix()).Prefix;
    }

    public LantariaPrincipal LogOut()
    {
      LantariaPrincipal unauthenticatedUser = LantariaPrincipal.Default;
      // Prefixes the roles the same way a successful login does, so both paths produce role names
      // of the same form.
      unauthenticatedUser.PrefixRoles(GetRightsPrefix());
      return unauthenticatedUser;
    }

    protected override void SubscribeToServerNotifications()
    {
    }

    protected override void UnsubscribeFromServerNotifications()
    {
    }
  }
}
