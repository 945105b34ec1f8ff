/*
 * Turns a navigation request into a Navigate ServerPermissionRequest for the target type and
 * object, evaluated in the request's object space.
 */
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Security {
    public class RequestProcessorNavigationWrapper : IPermissionRequestProcessor {
        private IPermissionRequestProcessor permissionRequestProcessor;
        public RequestProcessorNavigationWrapper(IPermissionRequestProcessor permissionRequestProcessor) {
            Guard.ArgumentNotNull(permissionRequestProcessor, "permissionRequestProcessor");
            this.permissionRequestProcessor = permissionRequestProcessor;
        }
        public bool IsGranted(IPermissionRequest permissionRequest) {
            NavigationPermissionRequest request = (NavigationPermissionRequest)permissionRequest;
            // A request without a target type is granted without consulting the wrapped processor;
            // a request of another class fails the cast.
            if(request.TargetType != null) {
                ServerPermissionRequest serverPermissionRequest = new ServerPermissionRequest(request.TargetType,
                    request.TargetObject, null, SecurityOperations.Navigate, new SecurityExpressionEvaluator(request.ObjectSpace));
                return permissionRequestProcessor.IsGranted(serverPermissionRequest);
            }
            return true;
        }
    }
}
