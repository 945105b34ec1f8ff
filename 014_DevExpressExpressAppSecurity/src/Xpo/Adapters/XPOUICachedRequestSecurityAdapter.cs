/*
 * Lets the UI security mode check permissions in a clean object space. A new object space is built
 * only when the given one is not on a SimpleObjectLayer or holds unsaved changes; otherwise the
 * given one is reused.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Xpo;
using DevExpress.ExpressApp.Security.ClientServer;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Security.Strategy;
using DevExpress.Xpo.Helpers;

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public class XPOUICachedRequestSecurityAdapter : RealObjectSecurityAdapterBase {
        public override IObjectSpace GetRealObjectSpace(IObjectSpace objectSpace) {
            CreateUnitOfWorkHandler createSessionHandler = null;
            XPObjectSpace asXPObjectSpace = (XPObjectSpace)objectSpace;
            if(NeedCreateObjectSpace(asXPObjectSpace)) {
                if(createSessionHandler == null) {
                    // Each session created for the new object space is a fresh UnitOfWork over the
                    // root session's object layer, separate from the caller's session.
                    createSessionHandler = delegate() { return new UnitOfWork(SessionHelper.GetRealSession(asXPObjectSpace.Session).ObjectLayer); };
                }
                asXPObjectSpace = new XPObjectSpace(asXPObjectSpace.TypesInfo, XpoTypesInfoHelper.GetXpoTypeInfoSource(), createSessionHandler);
            }
            return asXPObjectSpace;
        }
        private bool NeedCreateObjectSpace(XPObjectSpace xpObjectSpace) {
            // True for any layer other than SimpleObjectLayer, and for a SimpleObjectLayer object
            // space with pending modifications.
            return !(xpObjectSpace.Session.ObjectLayer is SimpleObjectLayer) || xpObjectSpace.IsModified;
        }
    }
}
