/*
 * Walks the ParentSession chain of XPO sessions whose object layer is a SessionObjectLayer. The
 * providers use the result to choose an adapter, to key the cache scope and to load users from the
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

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    static class SessionHelper {
        /// <summary>
        /// Recurses until a session's layer is not a SessionObjectLayer; for A over B over C it
        /// returns C. A null session throws.
        /// </summary>
        public static Session GetRealSession(Session session) {
            Session result = session;
            if(session.ObjectLayer is SessionObjectLayer) {
                result = GetRealSession(((SessionObjectLayer)session.ObjectLayer).ParentSession);
            }
            return result;
        }
        /// <summary>
        /// Returns the first session in the chain whose layer is a SecuredSessionObjectLayer or not
        /// a SessionObjectLayer at all.
        /// </summary>
        public static Session GetSession(Session session) {
            Session result = session;
            if(session.ObjectLayer is SessionObjectLayer){
                if(session.ObjectLayer is SecuredSessionObjectLayer) {
                    result = session;
                } else {
                    result = GetSession(((SessionObjectLayer)session.ObjectLayer).ParentSession);
                }
            }
            return result;
        }
    }
}
