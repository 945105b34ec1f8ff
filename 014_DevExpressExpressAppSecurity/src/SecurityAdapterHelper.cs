/*
 * Turns on cached permission checking for XPO object spaces by registering the integrated, UI and
 * client-server adapter providers with IsGrantedAdapter, and turns it off again through the same
 * adapter.
 */
using System.Collections.Generic;
using System.Collections;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.ExpressApp.Security.Xpo.Adapters;

namespace DevExpress.ExpressApp.Security {
    public static class SecurityAdapterHelper {
        public static void Enable() {
            // Without an argument, permissions are reloaded with the Immediatelly strategy.
            Enable(ReloadPermissionStrategy.Immediatelly);
        }
        public static void Enable(ReloadPermissionStrategy reloadPermissionStrategy) {
            IEnumerable<ISecurityAdapterProvider> securityAdapterProviders = new ISecurityAdapterProvider[] {
                new XpoIntegratedCachedRequestSecurityAdapterProvider(),
                new XpoUICachedRequestSecurityAdapterProvider(),
                new XpoClientServerCachedRequestSecurityAdapterProvider()
            };
            IsGrantedAdapter.Enable(securityAdapterProviders, reloadPermissionStrategy);
        }
        public static void Disable() {
            // Disabling goes through DisableRefreshPermissions alone and takes no reload strategy.
            IsGrantedAdapter.DisableRefreshPermissions();
        }
    }
}
