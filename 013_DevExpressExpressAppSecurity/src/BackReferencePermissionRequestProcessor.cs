/*
 * Adds a second check for members whose type is itself secured. After the base grants Read or
 * Write on such a member, the request is checked again against the member's type, with the
 * member's current value as the target. Create, Navigate or Delete requests that name a member and
 * pass the base check throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Utils;

namespace DevExpress.ExpressApp.Security {
    public class BackReferencePermissionRequestProcessor : PermissionRequestProcessor {
        public BackReferencePermissionRequestProcessor(IPermissionPolicyUser permissionsProvider) :
            base(permissionsProvider) {
        }
        public BackReferencePermissionRequestProcessor(IEnumerable<IOperationPermission> permissionsProvider) :
            base(permissionsProvider) {
        }
        protected override bool IsGrantedInSameRole(string operation, Type objectType, ISecurityExpressionEvaluator securityExpressionEvaluator, object targetObject, string memberName, IEnumerable<IOperationPermission> permissionsContainer) {
            Guard.ArgumentNotNull(objectType, "objectType");
            bool result = base.IsGrantedInSameRole(operation, objectType, securityExpressionEvaluator, targetObject, memberName, permissionsContainer);
            if(result && !string.IsNullOrEmpty(memberName)) {
                if(operation == SecurityOperations.Create || operation == SecurityOperations.Navigate || operation == SecurityOperations.Delete) {
                    throw new NotSupportedException(string.Format("The '{0}' operation cannot be used with this kind of requests. "
                        +"If 'Member Name' parameter in the request is not equal null, use 'Read' or 'Write' operation.", operation));
                }
                ITypeInfo ti = XafTypesInfo.Instance.FindTypeInfo(objectType);
                // First throws InvalidOperationException when objectType has no member with
                // exactly this name.
                IMemberInfo mi = ti.Members.First(p => p.Name == memberName);
                if(SecurityStrategy.IsSecuredType(mi.MemberType)) {
                    if(!mi.IsAssociation) {
                        string parentMemberName = mi.IsAssociation ? mi.AssociatedMemberInfo.Name : null;
                        Type objType = mi.MemberType;
                        // Without a target object, the nested check is a type-level check on the
                        // member type. Otherwise it uses the value read from the target, which may
                        // itself be null.
                        object realObject = targetObject != null ? mi.GetValue(targetObject) : null;
                        result = base.IsGrantedInSameRole(operation, objType, securityExpressionEvaluator, realObject, parentMemberName, permissionsContainer);
                    }
                }
            }
            return result;
        }
    }
}
