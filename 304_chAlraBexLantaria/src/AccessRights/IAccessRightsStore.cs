/*
 * Contract for a per-user store that tells whether a user exists, returns the user's password hash
 * and roles, and changes the password.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.AccessRights
{
    public interface IAccessRightsStore
    {
        bool ContainsUser(string userName);
        string GetPasswordHash(string userName);
        void ChangePassword(string userName, string newPassword);
        IEnumerable<string> GetRoles(string userName);
    }
}
