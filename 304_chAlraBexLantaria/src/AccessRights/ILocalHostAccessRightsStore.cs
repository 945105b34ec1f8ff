/*
 * Extends the access-rights store with Open, Close and IsOpen, so callers can manage its open
 * state.
 */
using System.Security.Principal;

namespace ch.AlraBex.Lantaria.AccessRights
{
    internal interface ILocalHostAccessRightsStore : IAccessRightsStore
    {
        void Open();
        void Close();
        bool IsOpen { get; }
    }
}
