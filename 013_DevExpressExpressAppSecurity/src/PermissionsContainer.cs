/*
 * Carries the permissions for a type: flags for a grant by policy and by type permission, plus
 * object, member and member-criteria permissions.
 */
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Security {
    public class PermissionsContainer {
        public bool IsTypeGrantedByPolicy { get; set; }
        public bool IsTypeGranted { get; set; }
        public IEnumerable<IObjectStatePermission> ObjectPermissions { get; set; }
        public IEnumerable<IMemberStatePermission> MemberPermissions { get; set; }
        public IEnumerable<IMemberCriteriaStatePermission> MemberCriteriaPermissions { get; set; }
    }

}
