/*
 * Exposes access-rights operations as a service. Each public method runs its work inside the
 * inherited ExecuteServerMethodSafely, labelled with its own name. The work is handed to the
 * access-rights manager, which the constructor fetches from the core manager. The manager's result
 * is then wrapped in a reply object.
 */
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;
using Microsoft.AspNetCore.Authorization;
using ProtoBuf.Grpc;
using System;

namespace ch.AlraBex.Lantaria.Server.Communication.Server.Services.AccessRights
{
    public class AccessRightsService : global::ch.AlraBex.Lantaria.Communication.Service, IAccessRightsService
    {
        readonly IAccessRightsManager _accessRightsManager;

        public AccessRightsService(ICoreManager coreManager)
        {
            // The manager is fetched once here and reused by every call on this instance, so the
            // core manager must already provide it when the service is built.
            _accessRightsManager = coreManager.GetManager<IAccessRightsManager>();
        }

        public ValidateAccessReply ValidateAccess(ValidateAccessRequest request)
        {

            return ExecuteServerMethodSafely(nameof(ValidateAccess), () =>
            {
                // The null check runs inside the wrapper, so the ArgumentNullException is raised
                // within ExecuteServerMethodSafely and not directly to the caller.
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // The manager returns a principal and an access token as a pair, and both go into
                // the reply unchanged.
                var (lantariaPrincipal, accessToken) = _accessRightsManager.ValidateAccess(request.UserIdentity);

                return new ValidateAccessReply(lantariaPrincipal, accessToken);
            });
        }

        public IsAccessValidReply IsAccessValid(IsAccessValidRequest request)
        {
            return ExecuteServerMethodSafely(nameof(IsAccessValid), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                // Only the true or false result is returned; the identity the manager hands back
                // through the out parameter is discarded.
                return new IsAccessValidReply(_accessRightsManager.IsValid(request.AccessToken, out _));
            });
        }

        public GetRightsPrefixReply GetRightsPrefix()
        {
            return ExecuteServerMethodSafely(nameof(GetRightsPrefix), () =>
            {
                return new GetRightsPrefixReply(_accessRightsManager.GetRightsPrefix());
            });
        }

        /// <summary>
        /// The method body does no role check of its own. This attribute is the only marker of the
        /// Admin requirement, the kind of attribute AuthorizationInterceptor looks up by method
        /// name.
        /// </summary>
        [Authorize(Roles = "Admin")]
        public void ChangePassword(ChangePasswordRequest request)
        {
            ExecuteServerMethodSafely(nameof(ChangePassword), () =>
            {
                if (request == null)
                {
                    throw new ArgumentNullException(nameof(request));
                }

                _accessRightsManager.ChangePassword(request.UserName, request.NewPassword);
            });
        }

        public override void Dispose()
        {
            base.Dispose();

            _logger.Debug($"the {nameof(AccessRightsService)} is disposed");
        }

        static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AccessRightsService));
    }
}
