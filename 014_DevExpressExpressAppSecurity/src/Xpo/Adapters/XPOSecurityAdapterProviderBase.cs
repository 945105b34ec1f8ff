/*
 * Common base for the XPO adapter providers. Each subclass claims an object space by the type of
 * the object layer its session chain resolves to, and all share one scope key derived from the
 * root session.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Security.ClientServer;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Security.Strategy;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Helpers;

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public abstract class XPOSecurityAdapterProviderBase : ISecurityAdapterProvider {
        public abstract bool CanHandle(IObjectSpace objectSpace);
        public abstract ISecurityAdapter CreateSecurityAdapter();
        /// <summary>
        /// Non-XPO object spaces are never claimed; for XPO ones the layer is taken from the
        /// session GetSession stops at, not from the object space's own session.
        /// </summary>
        protected bool CanHandle<ObjectLayerType>(IObjectSpace objectSpace) where ObjectLayerType: IObjectLayer {
            bool result = false;
            XPObjectSpace xpObjectSpace = objectSpace as XPObjectSpace;
            if(xpObjectSpace != null) {
                IObjectLayer objectLayer = SessionHelper.GetSession(xpObjectSpace.Session).ObjectLayer;
                result = (objectLayer is ObjectLayerType);
            }
            return result;
        }
        /// <summary>
        /// Object spaces over the same root session get the same key; a non-XPO object space gets
        /// 0.
        /// </summary>
        public int GetScopeKey(IObjectSpace objectSpace) {
            XPObjectSpace xpObjectSpace = objectSpace as XPObjectSpace;
            int result = 0;
            if(xpObjectSpace != null) {
                result = SessionHelper.GetRealSession(xpObjectSpace.Session).GetHashCode();
            }
            return result;
        }
    }
}
