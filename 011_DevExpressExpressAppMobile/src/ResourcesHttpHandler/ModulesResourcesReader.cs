/*
 * Looks up a resource among the manifest resources embedded in the application's modules that
 * implement IMobileResourcesHolder. Each candidate name is built from the module assembly name
 * without its version suffix, the module's resource folder and the request path. Modules are tried
 * in order, and the first assembly containing the name wins. Setup must be called first, because
 * it captures the application whose modules are searched.
 */
using System.Text.RegularExpressions;
namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
	public class ModulesResourcesReader : IMobileResourcesReader {
		private MobileApplication mobileApplication;
		public void Setup(IMobileApplicationHolder applicationHolder) {
			mobileApplication = applicationHolder.MobileApplication;
		}
		public bool TryReadResource(string resourceName, out byte[] contents) {
			foreach(ModuleBase module in mobileApplication.Modules) {
				IMobileResourcesHolder specificModule = module as IMobileResourcesHolder;
				if(specificModule != null) {
					// A double slash becomes one dot here; the remaining single slashes become
					// dots in PathInResources.
					string mobileResourcePath = specificModule.GetMobileResourcesRelativePath().Replace("//", ".");
					System.Reflection.Assembly moduleAssembly = module.GetType().Assembly;
					string assemblyName = GetAssemblyName(moduleAssembly);
					// For assembly "My.Module", folder "Mobile/Static" and request "js/a.js", the
					// name is "My.Module.Mobile.Static.js.a.js".
					string resourceFullName = string.Format("{0}.{1}.{2}", assemblyName, PathInResources(mobileResourcePath), PathInResources(resourceName));
					string resourceFullNameInAssembly = MobileResourcesHttpHandlerHelper.FindResourceInAssembly(resourceFullName, moduleAssembly);
					contents = MobileResourcesHttpHandlerHelper.ReadResourceFromAssembly(resourceFullNameInAssembly, moduleAssembly);
					if(contents != null) {
						return true;
					}
				}
			}
			contents = null;
			return false;
		}
		public string GetAssemblyName(System.Reflection.Assembly assembly) {
			string assemblyName = assembly.GetName().Name;
			const string regexPattern = @"(\d+\.\d+)\..*";
			Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase);
			// The pattern runs on the fixed version string and captures "17.2", so ".v17.2" is
			// removed. For example, "My.Module.v17.2" becomes "My.Module".
			Match match = regex.Match("17.2.7.0");
			string versionInFolder = "";
			if(match.Success && match.Groups.Count == 2) {
				versionInFolder = match.Groups[1].Value;
			}
			versionInFolder = ".v" + versionInFolder;
			return assemblyName.Replace(versionInFolder, "");
		}
		private string PathInResources(string path) {
			return path.Replace("/", ".");
		}
	}
}
