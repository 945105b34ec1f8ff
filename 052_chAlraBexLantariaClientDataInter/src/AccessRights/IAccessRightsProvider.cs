/*
 * Contract for signing users in and out, changing passwords and checking issued access tokens.
 */
using ch.AlraBex.Lantaria.AccessRights;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.AccessRights
{
    public interface IAccessRightsProvider
    {
        void ChangePassword(string userName, string newPassword);

        (LantariaPrincipal Principal, string AccessToken) ValidateAccess(LantariaIdentity userIdentity);

        /// <summary>
        /// Credential check that reports success as a bool and hands back the principal and token
        /// through the out tuple.
        /// </summary>
        bool ValidateAccess(string userName, string password, out (LantariaPrincipal Principal, string AccessToken) access);

        bool IsAccessValid(string accessToken);

        string GetRightsPrefix();

        LantariaPrincipal LogOut();
    }
}
