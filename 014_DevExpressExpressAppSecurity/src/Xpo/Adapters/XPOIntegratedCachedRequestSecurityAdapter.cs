/*
 * Gives the integrated security mode a separate object space over the root session of the given
 * one, so permission checks read data without the secured session layer in between.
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
    public class XPOIntegratedCachedRequestSecurityAdapter : RealObjectSecurityAdapterBase {
        public override IObjectSpace GetRealObjectSpace(IObjectSpace objectSpace) {
            XPObjectSpace asXPObjectSpace = (XPObjectSpace)objectSpace;
            // The root session must be a UnitOfWork, otherwise the cast throws when the new object
            // space asks for its session.
            CreateUnitOfWorkHandler createSessionHandler = delegate() { return (UnitOfWork)SessionHelper.GetRealSession(asXPObjectSpace.Session); };
            return new XPObjectSpace(asXPObjectSpace.TypesInfo, XpoTypesInfoHelper.GetXpoTypeInfoSource(), createSessionHandler);
        }
    }
}
