/*
 * Reads resources from a directory that the XafMobileStaticFilesLocation app setting names
 * relative to the site root. When the setting is missing or empty, it reports no resource, so
 * later readers in the chain are tried. The directory is checked on every read, and a
 * configuration error is thrown when it is the site root or does not exist. Only files that exist
 * and resolve inside that directory are returned.
 */
using System;
using System.IO;
using System.Configuration;
using System.Web.Hosting;
namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
	public class FileSystemResourcesReader : IMobileResourcesReader {
		public const string configFileResourcesDirectoryVariableName = "XafMobileStaticFilesLocation";
		public void Setup(IMobileApplicationHolder applicationHolder) {
		}
		public bool TryReadResource(string resourceName, out byte[] contents) {
			string name = resourceName;
			string relativeDirectoryPath = ConfigurationManager.AppSettings[configFileResourcesDirectoryVariableName];
			if(relativeDirectoryPath != null && relativeDirectoryPath.Length > 0) {
				// Request paths use forward slashes and are converted to backslashes before
				// combining.
				string path = name.Replace("/", "\\");
				string additionalStaticDirectoryFullPath = MobileStaticFilesLocationDirectoryPath(relativeDirectoryPath);
				CheckAdditionalStaticDirectoryPathCorrectness(additionalStaticDirectoryFullPath);
				string fileName = Path.Combine(additionalStaticDirectoryFullPath, path);
				var files = new string[] { fileName };
				foreach(string file in files) {
					FileInfo fileInfo = new FileInfo(file);
					// FileInfo.FullName resolves ".." segments, and the appended separator keeps a
					// sibling such as "Mobile2" from passing for "Mobile". With the setting
					// "Mobile", "../web.config" resolves to the site root and is rejected.
					if(fileInfo.Exists && fileInfo.FullName.StartsWith(additionalStaticDirectoryFullPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar)) {
						contents = File.ReadAllBytes(file);
						return true;
					}
				}
			}
			contents = null;
			return false;
		}
		protected virtual string MobileStaticFilesLocationDirectoryPath(string relativeDirectoryPath) {
			return HostingEnvironment.MapPath("~/" + relativeDirectoryPath);
		}
		protected virtual string GetProjectRootPath() {
			return HostingEnvironment.MapPath("~");
		}
		protected virtual void CheckAdditionalStaticDirectoryPathCorrectness(string additionalStaticDirectoryFullPath) {
			string projectRootDirectoryPath = GetProjectRootPath();
			// This is an exact string comparison of the two mapped paths.
			if(projectRootDirectoryPath == additionalStaticDirectoryFullPath) {
				throw new System.Configuration.ConfigurationErrorsException("The root project directory cannot be specified via the XafMobileStaticFilesLocation option in the web.config file. Please choose any subdirectory.");
			}
			if(!Directory.Exists(additionalStaticDirectoryFullPath)) {
				throw new System.Configuration.ConfigurationErrorsException("The directory specified via the XafMobileStaticFilesLocation option in the web.config file doesn't exist.");
			}
		}
	}
}
