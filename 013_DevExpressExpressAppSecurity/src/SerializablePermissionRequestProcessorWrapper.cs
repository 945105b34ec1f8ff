/*
 * Rebuilds a serializable permission request as a ServerPermissionRequest. The target is resolved
 * from its handle, and the evaluator is bound to the object space passed to the constructor.
 */
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Security.ClientServer;

namespace DevExpress.ExpressApp.Security {
    public class SerializablePermissionRequestProcessorWrapper : IPermissionRequestProcessor {
        private IPermissionRequestProcessor requestProcessor;
        private IObjectSpace objectSpace;
        public SerializablePermissionRequestProcessorWrapper(IPermissionRequestProcessor requestProcessor, IObjectSpace objectSpace) {
            Guard.ArgumentNotNull(requestProcessor, "requestProcessor");
            Guard.ArgumentNotNull(objectSpace, "objectSpace");
            this.requestProcessor = requestProcessor;
            this.objectSpace = objectSpace;
        }
        public bool IsGranted(IPermissionRequest permissionRequest) {
            Guard.ArgumentNotNull(permissionRequest, "permissionRequest");
            SerializablePermissionRequest request = (SerializablePermissionRequest)permissionRequest;
            // A null or empty handle gives a null target, so the inner processor sees a type or
            // member request without an object. The member name and operation are copied
            // unchanged.
            object targetObject = string.IsNullOrEmpty(request.TargetObjectHandle) ? null : objectSpace.GetObjectByHandle(request.TargetObjectHandle);
            ServerPermissionRequest serverPermissionRequest = new ServerPermissionRequest(request.ObjectType, targetObject,
                request.MemberName, request.Operation, new SecurityExpressionEvaluator(objectSpace));
            return this.requestProcessor.IsGranted(serverPermissionRequest);
        }
    }
}
