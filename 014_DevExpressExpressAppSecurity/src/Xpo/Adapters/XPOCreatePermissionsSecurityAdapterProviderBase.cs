/*
 * Builds permission dictionaries for a user. The user is loaded by key from the root session,
 * below any security layer of the object space, and their roles' permission collections are
 * prefetched in one batch before PermissionsExtractor reads them. Both the integrated and the UI
 * providers inherit this loading; the integrated provider here claims object spaces that reach a
 * SecuredSessionObjectLayer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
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
using System.Reflection;

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public abstract class XPOCreatePermissionsSecurityAdapterProviderBase : XPOSecurityAdapterProviderBase, ISupportCreatePermissions, IUpdatePermissionsProvider {
        /// <summary>
        /// Does nothing unless the provider exposes XPO class info, has a role collection and has a
        /// session; any missing piece skips the prefetch without an error.
        /// </summary>
        private static void PrefetchPermissionsProvider(object permissionsProvider) {
            if(permissionsProvider != null && permissionsProvider is IXPClassInfoProvider) {
                XPClassInfo ci = ((IXPClassInfoProvider)permissionsProvider).ClassInfo;
                if(ci != null) {
                    // Policy users hold IPermissionPolicyRole items; other users hold
                    // IOperationPermissionProvider items, so the role collection is found by
                    // element type rather than by name.
                    Type roleType = permissionsProvider is IPermissionPolicyUser ? typeof(IPermissionPolicyRole) : typeof(IOperationPermissionProvider);
                    XPMemberInfo rolesMemberInfo = ci.Members.Where(p => p.IsCollection && roleType.IsAssignableFrom(p.CollectionElementType.ClassType)).FirstOrDefault();
                    if(rolesMemberInfo != null) {
                        XPClassInfo roleTypeInfo = rolesMemberInfo.CollectionElementType;
                        IEnumerable roles = (IEnumerable)rolesMemberInfo.GetValue(permissionsProvider);
                        if(permissionsProvider is ISessionProvider) {
                            Session session = ((ISessionProvider)permissionsProvider).Session;
                            if(session != null) {
                                // Loads type permissions with their object and member permissions
                                // in the same prefetch; policy users also get navigation
                                // permissions.
                                List<string> preFetchedCollections = new List<string>() { "TypePermissions", "TypePermissions.ObjectPermissions", "TypePermissions.MemberPermissions" };
                                if(permissionsProvider is IPermissionPolicyUser) {
                                    preFetchedCollections.Add("NavigationPermissions");
                                }
                                session.PreFetch(roleTypeInfo, roles, preFetchedCollections.ToArray());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The object space must be an XPObjectSpace or the cast throws; if it cannot instantiate
        /// userType, null is returned and no prefetch runs.
        /// </summary>
        public object GetUpdatedPermissionsProvider(IObjectSpace objectSpace, Type userType, object userID) {
            XPObjectSpace xpObjectSpace = (XPObjectSpace)objectSpace;
            object user = null;
            if(xpObjectSpace.CanInstantiate(userType)) {
                // Loading from the root session keeps the secured layer from filtering the user's
                // own roles and permissions.
                user = SessionHelper.GetRealSession(xpObjectSpace.Session).GetObjectByKey(userType, userID);
                PrefetchPermissionsProvider(user);
            }
            
            return user;
        }
        public IPermissionDictionary CreatePermissionDictionary(IObjectSpace objectSpace, Type userType, object userID) {
            // The provider may be null here and is handed on as is.
            object permissionProvider = GetUpdatedPermissionsProvider(objectSpace, userType, userID);
            return PermissionsExtractor.GetPermissionDictionaryFromUser(permissionProvider);
        }
    }
    public class XpoIntegratedCachedRequestSecurityAdapterProvider : XPOCreatePermissionsSecurityAdapterProviderBase {
        public XpoIntegratedCachedRequestSecurityAdapterProvider() : base() { }
        /// <summary>
        /// Claims object spaces whose session chain stops at a SecuredSessionObjectLayer.
        /// </summary>
        public override bool CanHandle(IObjectSpace objectSpace) {
            return CanHandle<SecuredSessionObjectLayer>(objectSpace);
        }
        public override ISecurityAdapter CreateSecurityAdapter() {
            return new XPOIntegratedCachedRequestSecurityAdapter();
        }
    }
}
