/*
 * Serves resources embedded in this assembly under the static resource prefix. A request path
 * becomes a manifest name by turning slashes into dots and is then matched case-insensitively. No
 * setup is needed.
 */
using System.Reflection;

namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler
{
    public class XafMobileAssemblyResourcesReader : IMobileResourcesReader
    {
        public const string ResourcesPrefix = "DevExpress.ExpressApp.Mobile.Resources.Static.";
        public void Setup(IMobileApplicationHolder applicationHolder)
        {
        }
        public bool TryReadResource(string resourceName, out byte[] contents)
        {
			string relativePath = CalculateResourceName(resourceName);
			string resourceFullNameInAssembly = MobileResourcesHttpHandlerHelper.FindResourceInAssembly(relativePath, Assembly.GetExecutingAssembly());
			contents = MobileResourcesHttpHandlerHelper.ReadResourceFromCurrentAssembly(resourceFullNameInAssembly);
			return contents != null;
        }
		public string CalculateResourceName(string path) {
			// For example, "js/App.js" becomes
			// "DevExpress.ExpressApp.Mobile.Resources.Static.js.App.js".
			path = ResourcesPrefix + path.Replace("/", ".");
			return path;
		}
    }
}
