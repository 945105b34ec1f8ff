/*
 * An access-rights checker that also lets callers change a user's password.
 */
namespace ch.AlraBex.Lantaria.AccessRights
{
    public interface ILocalHostAccessRightsSupplier : IAccessRights
    {
        void ChangePassword(string userName, string newPassword);
    }
}
