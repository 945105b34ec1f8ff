/*
 * Passes access-rights calls through to the service from the base provider and adds client-side
 * login and logout on top. Principals from a successful login and from logout both get their roles
 * prefixed with the rights prefix fetched from the service.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights;
using ch.AlraBex.Lantaria.Server.WCF.Common.Services;
using ch.AlraBex.Lantaria.WCF.Client;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Providers.AccessRoleWCFProviders {
	internal class AccessRightsProvider : BaseProvider<IAccessRightsService, IServerInformationService>, IAccessRightsProvider, IAccessRightsServiceCallback {
		public AccessRightsProvider(ClientConnection<IServerInformationService> clientConnection) : base(clientConnection) {
		}

		public void ChangePassword(string userName, string newPassword) {
			base.Service.ChangePassword(userName, newPassword);
		}

		public LantariaPrincipal ValidateAccess(LantariaIdentity userIdentity) {
			return base.Service.ValidateAccess(userIdentity);
		}

		/// <summary>
		/// Sends the credentials to the service as a user identity. Only when the returned
		/// principal passes the validity check is a second call made for the prefix and
		/// validatingPrincipal set, so it is null whenever false is returned.
		/// </summary>
		public bool IsValidLogin(string userName, string password, out LantariaPrincipal validatingPrincipal) {
			validatingPrincipal = null;

			var userIdentity = LantariaIdentity.CreateUserIdentity(userName, password);

			var principal = ValidateAccess(userIdentity);

			if (AccessRightsUtility.IsValidPrincipal(principal)) {
				var rightsPrefix = GetRightsPrefix();
				principal.PrefixRoles(rightsPrefix);

				validatingPrincipal = principal;
				return true;
			}

			return false;
		}

		public string GetRightsPrefix() {
			return base.Service.GetRightsPrefix();
		}

		public LantariaPrincipal LogOut() {
			// Logout asks the service only for the prefix and returns the default principal,
			// prefixed the same way as a logged-in one.
			var principal = LantariaPrincipal.Default;

			principal.PrefixRoles(GetRightsPrefix());

			return principal;
		}

		public override void HeartBeat() {
		}
	}
}
