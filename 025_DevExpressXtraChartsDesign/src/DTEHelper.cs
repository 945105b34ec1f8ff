/*
 * Reads named string properties from Visual Studio automation projects and project items, with
 * shortcuts for their FullPath. A null project or item, a missing property or a non-string value
 * yields an empty string instead of an exception.
 */
using DevExpress.XtraCharts.Designer;
using DevExpress.Web.Design;
#region DevExpress.XtraCharts.Design
namespace DevExpress.XtraCharts.Design {
    #region DTEHelper
    class DTEHelper {
        static string GetPropertyValue(EnvDTE.Properties properties, string name) {
            try {
                // The cast throws for a non-string value, and the catch turns that into an empty
                // string; a property whose value is null returns null, not empty.
                return (string)properties.Item(name).Value;
            }
            catch {
                return string.Empty;
            }
        }
        public static string GetPropertyValue(EnvDTE.Project project, string name) {
            if (project == null)
                return string.Empty;
            return GetPropertyValue(project.Properties, name);
        }
        public static string GetPropertyValue(EnvDTE.ProjectItem projectItem, string name) {
            if (projectItem == null)
                return string.Empty;
            return GetPropertyValue(projectItem.Properties, name);
        }
        public static string GetFullPath(EnvDTE.ProjectItem projectItem) {
            return GetPropertyValue(projectItem, "FullPath");
        }
        public static string GetFullPath(EnvDTE.Project project) {
            return GetPropertyValue(project, "FullPath");
        }
    }
    #endregion
}
#endregion
