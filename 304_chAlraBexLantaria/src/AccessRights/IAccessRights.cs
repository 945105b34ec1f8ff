/*
 * Contract for checking a user, either by identity or by name and password, which yields a
 * LantariaPrincipal; it also gives the rights prefix and logs out.
 */
namespace ch.AlraBex.Lantaria.AccessRights
{
    public interface IAccessRights
    {
        LantariaPrincipal ValidateAccess(LantariaIdentity userIdentity);
        bool ValidateAccess(string userName, string password, out LantariaPrincipal validatingPrincipal);
        string GetRightsPrefix();
        LantariaPrincipal LogOut();
    }
}
