/*
 * Claims object spaces whose session chain resolves to a SimpleObjectLayer and hands them to the
 * UI cached-request adapter, while inheriting the loading of users by key and the prefetch of
 * their role permissions from the base provider.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Security.ClientServer;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Security.Strategy;

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public class XpoUICachedRequestSecurityAdapterProvider : XPOCreatePermissionsSecurityAdapterProviderBase {
        public XpoUICachedRequestSecurityAdapterProvider() : base() { }
        public override ISecurityAdapter CreateSecurityAdapter() {
            return new XPOUICachedRequestSecurityAdapter();
        }
        public override bool CanHandle(IObjectSpace objectSpace) {
            return CanHandle<SimpleObjectLayer>(objectSpace);
        }
    }
}
