/*
 * Adapts a client-side permission request into a ServerPermissionRequest for an inner processor,
 * swapping in a real object and object space obtained through IsGrantedAdapter. The request's own
 * object space is preferred over the one given to the constructor. Translations are cached per
 * object space and per target, so repeated checks reuse the first lookup. New objects are sent
 * with no target, while XafDataViewRecord and XafInstantFeedbackRecord targets pass unchanged.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Security.Adapters;
using DevExpress.ExpressApp.Utils;
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Security {
    public class PermissionRequestProcessorWrapper : IPermissionRequestProcessor {
        private IPermissionRequestProcessor requestProcessor;
        private IObjectSpace objectSpace;
        /// <summary>
        /// The outer key is the object space and the inner key is the requested target object;
        /// entries are created on first use.
        /// </summary>
        private Dictionary<object, Dictionary<object, RealObjectContainer>> realObjectDictionary = new Dictionary<object, Dictionary<object,RealObjectContainer>>();
        private class RealObjectContainer {
            public IObjectSpace RealObjectSpace { get; set; }
            public object RealObject { get; set; }
        }
        public PermissionRequestProcessorWrapper(IPermissionRequestProcessor requestProcessor, IObjectSpace objectSpace) {
            Guard.ArgumentNotNull(requestProcessor, "requestProcessor");
            Guard.ArgumentNotNull(objectSpace, "objectSpace");
            this.requestProcessor = requestProcessor;
            this.objectSpace = objectSpace;
        }
        public bool IsGranted(IPermissionRequest permissionRequest) {
            Guard.ArgumentNotNull(permissionRequest, "permissionRequest");
            // The cast requires a PermissionRequest; any other IPermissionRequest throws
            // InvalidCastException.
            PermissionRequest request = (PermissionRequest)permissionRequest;
            object realObject = null;
            IObjectSpace currentObjectSpace = request.ObjectSpace != null ? request.ObjectSpace : objectSpace;
            // A new object is not translated and realObject stays null, so the inner check runs
            // without a target object.
            if (currentObjectSpace != null && request.TargetObject != null && !currentObjectSpace.IsNewObject(request.TargetObject)) {
                realObject = request.TargetObject;
                if (!(realObject is XafDataViewRecord) && !(realObject is XafInstantFeedbackRecord)) {
                    RealObjectContainer container = null;
                    Dictionary<object, RealObjectContainer> container2;
                    if (!realObjectDictionary.TryGetValue(currentObjectSpace, out container2)) {
                        container2 = new Dictionary<object, RealObjectContainer>();
                        realObjectDictionary.Add(currentObjectSpace, container2);
                    }
                    if(!container2.TryGetValue(realObject, out container)) {
                        container = new RealObjectContainer();
                        container.RealObjectSpace = IsGrantedAdapter.GetRealObjectSpace(currentObjectSpace);
                        container.RealObject = IsGrantedAdapter.GetRealObject(realObject, container.RealObjectSpace);
                        container2.Add(realObject, container);
                    }
                    // Both the object space used by the evaluator and the target are replaced by
                    // the cached real ones.
                    currentObjectSpace = container.RealObjectSpace;
                    realObject = container.RealObject;
                }
            }
            ServerPermissionRequest serverPermissionRequest = new ServerPermissionRequest(request.ObjectType, realObject,
                    request.MemberName, request.Operation, new SecurityExpressionEvaluator(currentObjectSpace));
            return this.requestProcessor.IsGranted(serverPermissionRequest);
        }
    }
}
