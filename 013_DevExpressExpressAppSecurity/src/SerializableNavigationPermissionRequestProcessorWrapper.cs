/*
 * Rebuilds a serializable navigation request on the receiving side. The target object is resolved
 * from its handle in the constructor's object space, and a NavigationPermissionRequest with the
 * same item path and object type goes to the wrapped processor.
 */
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Security.ClientServer;

namespace DevExpress.ExpressApp.Security {
    public class SerializableNavigationPermissionRequestProcessorWrapper : IPermissionRequestProcessor {
        private IPermissionRequestProcessor requestProcessor;
        private IObjectSpace objectSpace;
        public SerializableNavigationPermissionRequestProcessorWrapper(IPermissionRequestProcessor requestProcessor, IObjectSpace objectSpace) {
            Guard.ArgumentNotNull(requestProcessor, "requestProcessor");
            Guard.ArgumentNotNull(objectSpace, "objectSpace");
            this.requestProcessor = requestProcessor;
            this.objectSpace = objectSpace;
        }
        public bool IsGranted(IPermissionRequest permissionRequest) {
            Guard.ArgumentNotNull(permissionRequest, "permissionRequest");
            SerializableNavigationPermissionRequest request = (SerializableNavigationPermissionRequest)permissionRequest;
            // A null or empty handle means no target object, so the check is made for the type
            // alone.
            object targetObject = string.IsNullOrEmpty(request.TargetObjectHandle) ? null : objectSpace.GetObjectByHandle(request.TargetObjectHandle);
            NavigationPermissionRequest navigationPermissionRequest = new NavigationPermissionRequest(request.ItemPath, request.ObjectType, targetObject, objectSpace);
            return requestProcessor.IsGranted(navigationPermissionRequest);
        }
    }
}
