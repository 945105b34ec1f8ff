/*
 * Returns the integrated, UI and client-server cached-request providers, the same three that
 * SecurityAdapterHelper.Enable registers. Each call builds a new array with new provider
 * instances, so callers never share provider objects through this method.
 */
using System.Collections.Generic;
using System.Collections;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Security.ClientServer;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Security.Strategy;

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public static class XPOSecurityAdapterHelper {
        public static IEnumerable<ISecurityAdapterProvider> GetXpoCachedRequestSecurityAdapters() {
            return new ISecurityAdapterProvider[] { new XpoIntegratedCachedRequestSecurityAdapterProvider(), new XpoUICachedRequestSecurityAdapterProvider(), new XpoClientServerCachedRequestSecurityAdapterProvider() };
        }
    }
}
