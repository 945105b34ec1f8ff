/*
 * Extends the base permission check so that a type or member can also be granted through the
 * permission on the other end of an association. For Read and Write requests without a target
 * object, it takes the direct decision from a filtered container and then consults the associated
 * member's permission on the related type. For read criteria, the related type's member criteria
 * are rewritten by PermissionVisitor to start from the owner, then merged into the owner's
 * criteria. All type metadata comes from XafTypesInfo.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using DevExpress.ExpressApp.DC;

namespace DevExpress.ExpressApp.Security {
    /// <summary>
    /// An implementation of the PermissionRequestProcessor class that checks direct and associated member permissions. 
    /// </summary>
    public class AutoAssociationPermissionRequestProcessor : PermissionRequestProcessor {
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public AutoAssociationPermissionRequestProcessor(IEnumerable<IOperationPermission> permissionsProvider)
            : base(permissionsProvider) { }
        public AutoAssociationPermissionRequestProcessor(IEnumerable<IEnumerable<IOperationPermission>> permissionsProvider)
            : base(permissionsProvider) { }
        public AutoAssociationPermissionRequestProcessor(IPermissionPolicyUser permissionsProvider) :
            base(permissionsProvider) {
        }
        /// <summary>
        /// Only Read and Write requests with no target object are handled here. Any other
        /// operation, and any request with a target object, goes to the base implementation
        /// unchanged.
        /// </summary>
        protected override bool IsGrantedInSameRole(string operation, Type objectType, ISecurityExpressionEvaluator securityExpressionEvaluator, object targetObject, string memberName, IEnumerable<IOperationPermission> permissionsContainer) {
            if(targetObject == null) {
                if(operation == SecurityOperations.Read || operation == SecurityOperations.Write) {
                    SecurityPermissionStateResult res = SecurityPermissionStateResult.NotContainPermissions;
                    // One container is built for the request and shared by both branches and by
                    // GrantedByPolicy, so the direct decision and the policy fallback see the same
                    // permissions.
                    PermissionsContainer container = CreateFilteredPermissionsContainer(objectType, operation, memberName, permissionsContainer);
                    if(String.IsNullOrEmpty(memberName)) {
                        res = TypeIsGranted(operation, objectType, permissionsContainer, container);
                    }
                    else {
                        res = MemberIsGranted(operation, objectType, memberName, permissionsContainer, container);
                    }
                    return GrantedByPolicy(container, res);
                }
            }
            return base.IsGrantedInSameRole(operation, objectType, securityExpressionEvaluator, targetObject, memberName, permissionsContainer);
        }
        /// <summary>
        /// Combines the direct member decision with the decision found on the other end of an
        /// association. For example, direct Allow with associated Deny gives Deny, and direct Deny
        /// is returned without consulting the association. Direct NotContainPermissions with
        /// associated NotContainPermissions stays NotContainPermissions.
        /// </summary>
        SecurityPermissionStateResult MemberIsGranted(string operation, Type objectType, string memberName, IEnumerable<IOperationPermission> permissionsContainer, PermissionsContainer container) {
            SecurityPermissionStateResult result = IsMemberGrantedCore(memberName, container);
            if(result.Equals(SecurityPermissionStateResult.NotContainPermissions) || result.Equals(SecurityPermissionStateResult.Allow)) {
                SecurityPermissionStateResult associationMemberGranted = AssociationMemberIsGranted(operation, objectType, memberName, permissionsContainer);
                if(!associationMemberGranted.Equals(SecurityPermissionStateResult.NotContainPermissions)) {
                    result = associationMemberGranted;
                }
            }
            return result;
        }
        /// <summary>
        /// Members are scanned only when the type has no direct decision and is not granted by a
        /// type permission. The first member whose associated member is allowed makes the whole
        /// type Allow; associated Deny results are ignored here.
        /// </summary>
        SecurityPermissionStateResult TypeIsGranted(string operation, Type objectType, IEnumerable<IOperationPermission> permissionsContainer, PermissionsContainer container) {
            SecurityPermissionStateResult result = IsTypeGrantedCore(container);
            if(result.Equals(SecurityPermissionStateResult.NotContainPermissions) && !container.IsTypeGranted) {
                ITypeInfo ti = XafTypesInfo.Instance.FindTypeInfo(objectType);
                foreach(var item in ti.Members) {
                    var associationMemberGranted = AssociationMemberIsGranted(operation, objectType, item.Name, permissionsContainer);
                    if(associationMemberGranted.Equals(SecurityPermissionStateResult.Allow)) {
                        result = SecurityPermissionStateResult.Allow;
                        break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Evaluates the opposite member of an association against a container built for this
        /// member's type, with no member filter. Members that are not associations yield
        /// NotContainPermissions. For example, for a reference Order.Customer paired with
        /// Customer.Orders, the result is the Customer type's permission on Orders.
        /// </summary>
        SecurityPermissionStateResult AssociationMemberIsGranted(string operation, Type objectType, string memberName, IEnumerable<IOperationPermission> permissionsContainer) {
            SecurityPermissionStateResult result = SecurityPermissionStateResult.NotContainPermissions;
            ITypeInfo ti = XafTypesInfo.Instance.FindTypeInfo(objectType);
            IMemberInfo mi = ti.FindMember(memberName);
            if(mi.IsAssociation) {
                string associatedMemberName = ((IMemberInfo)mi.AssociatedMemberInfo).Name;
                Type memberType = mi.MemberType;
                PermissionsContainer newContainer = CreateFilteredPermissionsContainer(memberType, operation, null, permissionsContainer);
                var associationMemberGranted = IsMemberGrantedCore(associatedMemberName, newContainer);
                if(!associationMemberGranted.Equals(SecurityPermissionStateResult.NotContainPermissions)) {
                    result = associationMemberGranted;
                }
            }
            return result;
        }
        /// <summary>
        /// When the policy grants the type but no type permission does, the criteria of each
        /// association member, computed by GetMemberCriteria below, are ORed in. This makes objects
        /// reachable through an allowed association visible.
        /// </summary>
        protected override DevExpress.Data.Filtering.CriteriaOperator GetObjectCriteriaCore(IEnumerable<IOperationPermission> permissions, Type type) {
            PermissionsContainer container = CreateFilteredPermissionsContainer(type, SecurityOperations.Read, null, permissions);
            DevExpress.Data.Filtering.CriteriaOperator result = GetObjectCriteriaCore(container);
            if(container.IsTypeGrantedByPolicy && !container.IsTypeGranted) {
                ITypeInfo ti = XafTypesInfo.Instance.FindTypeInfo(type);
                foreach(IMemberInfo memberInfo in ti.Members.Where(p => p.IsAssociation)) {
                    result |= GetMemberCriteria(permissions, memberInfo.MemberType, memberInfo.Name);
                }

            }
            return result;
        }
        /// <summary>
        /// Applies only when the owner type is granted by policy or by a type permission and the
        /// member is an association. In that case, the associated member's criteria on the related
        /// type are rewritten into a path through memberName.
        /// </summary>
        protected override DevExpress.Data.Filtering.CriteriaOperator GetMemberCriteria(IEnumerable<IOperationPermission> permission, Type type, string memberName) {
            PermissionsContainer container = CreateFilteredPermissionsContainer(type, SecurityOperations.Read, memberName, permission);
            var resultCondition = GetMemberCriteria(container, memberName);
            if (container.IsTypeGrantedByPolicy || container.IsTypeGranted) {
                ITypeInfo ti = XafTypesInfo.Instance.FindTypeInfo(type);
                IMemberInfo memberInfo = ti.FindMember(memberName);
                if(memberInfo.IsAssociation) {
                    string associatedMemberName = ((IMemberInfo)memberInfo.AssociatedMemberInfo).Name;
                    Type memberType = memberInfo.MemberType;
                    PermissionsContainer newContainer = CreateFilteredPermissionsContainer(memberType, SecurityOperations.Read, null, permission);
                    bool isGrantedByMember = IsGrantedByMember(container.MemberPermissions, memberName, container.IsTypeGranted);
                    var result2 = GetMemberCriteria(newContainer, associatedMemberName);
                    PermissionVisitor pv = new PermissionVisitor(memberName, memberInfo.IsList);
                    result2 = pv.Visit(result2);
                    // A member granted by its own member permission can only be narrowed by the
                    // associated criteria. Otherwise the associated criteria widen it, and the
                    // owner's deny member criteria and deny object criteria are ANDed back so
                    // those denials still apply.
                    if(isGrantedByMember) {
                        resultCondition &= result2;
                    }
                    else {
                        resultCondition |= result2;
                        resultCondition &= GetDenyMemberCriteria(container.MemberCriteriaPermissions);
                        resultCondition &= GetDenyObjectCriteriaOperator(container.ObjectPermissions);
                    }
                }
            }
            return resultCondition;
        }
   }
}
