/*
 * Answers permission requests for object spaces on a client-side serializable object layer by
 * sending batched requests to an IRequestSecurity and caching the results. The provider claims
 * these object spaces and creates the adapter; the adapter looks each request up by hash in a
 * dictionary handed in from outside, and on a miss sends every serializable request the helper
 * builds for it, caching every answer.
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

namespace DevExpress.ExpressApp.Security.Xpo.Adapters {
    public class XpoClientServerCachedRequestSecurityAdapterProvider : XPOSecurityAdapterProviderBase {
        public XpoClientServerCachedRequestSecurityAdapterProvider() : base() { }
        public override ISecurityAdapter CreateSecurityAdapter() {
            return new XPOClientServerCachedRequestSecurityAdapter();
        }
        public override bool CanHandle(IObjectSpace objectSpace) {
            // Claims object spaces whose session chain resolves to a
            // SerializableObjectLayerClient.
            return CanHandle<SerializableObjectLayerClient>(objectSpace);
        }
    }

    public class XPOClientServerCachedRequestSecurityAdapter : SecurityAdapterBase, ISupportExternalRequestCache {
        public XPOClientServerCachedRequestSecurityAdapter() : base() { }

        /// <summary>
        /// The dictionary is kept by reference, so entries added during checks are seen by its
        /// owner and by every adapter given the same dictionary.
        /// </summary>
        public virtual void SetRequestCache(Dictionary<string, bool> requestCache) {
            this.requestCache = requestCache;
        }

        private bool IsGrantedCore(IRequestSecurity requestSecurity, IObjectSpace objectSpace, Type objectType, string memberName, string operation, object targetRealtObject) {
            bool result;

            string requestHashCode = IsGrantedAdapterHelper.GetRequestHashCode(objectSpace, objectType, targetRealtObject, memberName, operation);

            if(!requestCache.TryGetValue(requestHashCode, out result)) {
                // One check may expand to several serializable requests; the answers come back in
                // the same order, so resultList[i] belongs to request i.
                IList<SerializablePermissionRequest> serializablePermissionRequestList = IsGrantedAdapterHelper.CreateSerializablePermissionRequest(objectSpace, objectType, targetRealtObject, memberName, operation);
                IList<bool> resultList = requestSecurity.IsGranted(serializablePermissionRequestList.OfType<IPermissionRequest>().ToList());

                for(int i = 0; i < serializablePermissionRequestList.Count; i++) {
                    string key = IsGrantedAdapterHelper.GetRequestHashCode(objectSpace, serializablePermissionRequestList[i].ObjectType, serializablePermissionRequestList[i].TargetObjectHandle, serializablePermissionRequestList[i].MemberName, serializablePermissionRequestList[i].Operation);
                    // Keys already cached are kept, so an earlier answer is never overwritten by a
                    // later batch.
                    if(!requestCache.TryGetValue(key, out result)) {
                        requestCache.Add(key, resultList[i]);
                    }
                }
                // Read from the cache after the loop, so the requested key must be among those the
                // batch produced.
                result = requestCache[requestHashCode];
            }
            return result;
        }

        public override bool IsGranted(IRequestSecurity requestSecurity, IObjectSpace objectSpace, Type objectType, object targetObject, string memberName, string operation, out bool handled) {
            bool result = false;
            object currentTargetObject = targetObject;
            if(targetObject != null) {
                // A new object has no stored state to check, so it is checked at type level with a
                // null target.
                if(objectSpace.IsNewObject(targetObject)) {
                    currentTargetObject = null;
                }
                // An object outside this object space is left to other handling: handled is false
                // and the result false. This check also applies to new objects.
                if(!objectSpace.Contains(targetObject)) {
                    handled = false;
                    return false;
                }
            }

            result = IsGrantedCore(requestSecurity, objectSpace, objectType, memberName, operation, currentTargetObject);
            handled = true;
            return result;
        }
    }
}
