/*
 * Forwards each access-rights call to the remote service through the base class's
 * ExecuteRemoteMethodSafely, passing the method name along with a lambda that calls the same
 * method on the remote interface. ValidateAccess is the only method that does extra client-side
 * work.
 */
using System.Threading;

using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
	/// <summary>
	/// Client service proxy for the AccessRightsService
	/// </summary>
	public class AccessRightsServiceProxy : ServiceProxy<IAccessRightsService>, IAccessRightsService
	{
		public AccessRightsServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken): base(serviceConnection, cancellationToken)
		{

		}

		public ValidateAccessReply ValidateAccess(ValidateAccessRequest request)
		{
			var reply = ExecuteRemoteMethodSafely<ValidateAccessReply>("ValidateAccess", r => r.ValidateAccess(request));
			// Stores the access token from the reply on the ServiceConnection this proxy was built
			// with; IsAccessValid does not do this.
			ServiceConnection.SetAuthenticationToken(reply.AccessToken);

			return reply;
		}

		public IsAccessValidReply IsAccessValid(IsAccessValidRequest request)
		{
			return ExecuteRemoteMethodSafely<IsAccessValidReply>("IsAccessValid", r => r.IsAccessValid(request));
		}

		public GetRightsPrefixReply GetRightsPrefix()
		{
			var reply = ExecuteRemoteMethodSafely<GetRightsPrefixReply>("GetRightsPrefix", r => r.GetRightsPrefix());

			return reply;
		}

		public void ChangePassword(ChangePasswordRequest request)
		{
			ExecuteRemoteMethodSafely("ChangePassword", r => r.ChangePassword(request));
		}
	}
}
