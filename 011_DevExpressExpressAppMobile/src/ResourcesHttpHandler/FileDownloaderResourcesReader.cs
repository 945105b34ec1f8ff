/*
 * Serves resources whose names start with a prefix that the application's
 * CustomizeResourcesHandlerFileDownloaderMappings event maps to a base URL. A cached copy under
 * ~/resourcescache is used first; otherwise the file is downloaded, saved to the cache and
 * returned. Setup must run before TryReadResource because it fills the mappings. The permission
 * flags are static, so once downloading or cache writing is denied, every instance skips that step
 * for the rest of the process. Any name that matches a prefix returns true, even when the content
 * is empty because nothing could be fetched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web.Hosting;

namespace DevExpress.ExpressApp.Mobile.ResourcesHttpHandler {
	public class FileDownloaderResourcesReader : IMobileResourcesReader {
		private Dictionary<string,string> urls;
		/// <summary>
		/// Shared by all instances. It becomes false after a SecurityException while downloading.
		/// </summary>
		private static bool hasPermissionsToDownloadData = true;
		/// <summary>
		/// Null means cache writability has not been probed yet, and the first call to
		/// HasPermissionsToWriteDataToCache settles it.
		/// </summary>
		private static bool? hasPermissionsToSaveData = null;
		public void Setup(IMobileApplicationHolder applicationHolder) {
			Setup(applicationHolder.MobileApplication);
		}
		public void Setup(MobileApplication mobileApplication) {
			urls = mobileApplication.RaiseCustomizeResourcesHandlerFileDownloaderMappings();
		}
		public bool TryReadResource(String resourceName, out byte[] contents) {
			string name = resourceName;
			foreach(string mappedName in urls.Keys) {
				if(name.StartsWith(mappedName)) {
					// A prefix mapped to "LocalSource" is answered with an empty JSON object and
					// is never downloaded.
					if(urls[mappedName] == "LocalSource") {
						contents = Encoding.ASCII.GetBytes("{ }");
						return true;
					}
					if(!TryReadResourceFromCache(resourceName, out contents)) {
						// Downloads only while downloading has not been denied and the cache is
						// writable. Otherwise the fallback content is returned uncached.
						if(hasPermissionsToDownloadData && HasPermissionsToWriteDataToCache()) {
							// With prefix "cdn_" mapped to base B, "cdn_lib_a.js" becomes
							// "lib_a.js", then "lib/a.js", then B followed by "lib/a.js". Every
							// underscore becomes a slash.
							string url = name.Replace(mappedName, string.Empty);
							url = url.Replace("_" ,"/");
							url = urls[mappedName] + url;
							var needSaveData = false;
							try {
								contents = DownloadData(url);
								needSaveData = true;
							}
							catch(SecurityException) {
								hasPermissionsToDownloadData = false;
								contents = CreateEmptyContent(mappedName);
							}
							catch (Exception) {
								contents = CreateEmptyContent(mappedName);
							}
							// Only successfully downloaded data is cached; the fallback content
							// never is.
							if(needSaveData) {
								SaveResourceToCache(resourceName, contents);
							}
						}
						else {
							contents = CreateEmptyContent(mappedName);
						}
					}
					return true;
				}
			}
			contents = null;
			return false;
		}
		private static byte[] CreateEmptyContent(string urlType) {
			byte[] contents;
			// Localization prefixes get "{ }" so the response is still valid JSON. Other prefixes
			// get zero bytes.
			if(urlType.StartsWith("modules/localization")) {
				contents = Encoding.ASCII.GetBytes("{ }");
			}
			else {
				contents = new byte[0];
			}
			return contents;
		}
		protected virtual byte[] DownloadData(string url) {
			return new WebClient().DownloadData(url);
		}
		protected virtual bool TryReadResourceFromCache(string resourceName, out byte[] contents) {
			contents = null;
			string fullPathInCache = GetFullPathInCache(resourceName);
			FileInfo fi = new FileInfo(fullPathInCache);
			if(fi.Exists && IsPathInCache(fullPathInCache)) {
				contents = File.ReadAllBytes(fullPathInCache);
				// An empty cached file counts as a miss, so the resource is downloaded again.
				return contents.LongLength > 0;
			}
			return false;
		}
		protected virtual void SaveResourceToCache(string resourceName, byte[] contents) {
			string fullPathInCache = GetFullPathInCache(resourceName);
			// A path that resolves outside the cache directory, for example through "..", is
			// neither read nor written.
			if(!IsPathInCache(fullPathInCache)) {
				return;
			}
			FileInfo fi = new FileInfo(fullPathInCache);
			string directory = fi.DirectoryName;
			try {
				Directory.CreateDirectory(directory);
				File.WriteAllBytes(fullPathInCache, contents);
			}
			catch(SecurityException) {
				hasPermissionsToSaveData = false;
			}
			catch(UnauthorizedAccessException) {
				hasPermissionsToSaveData = false;
			}
		}
		protected virtual string MobileCacheLocationDirectoryPath() {
			return HostingEnvironment.MapPath("~/resourcescache");
		}
		protected virtual string GetFullPathInCache(string fileName) {
			string cacheDirectory = MobileCacheLocationDirectoryPath();
			// Forward slashes from the resource name become backslashes.
			return Path.Combine(cacheDirectory, fileName).Replace("/", "\\");
		}
		private bool IsPathInCache(string fullPath) {
			// The trailing separator keeps a sibling such as "resourcescache2" from passing the
			// prefix test.
			string cacheDirectory = Path.GetFullPath(MobileCacheLocationDirectoryPath()).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			return Path.GetFullPath(fullPath).StartsWith(cacheDirectory, StringComparison.OrdinalIgnoreCase);
		}
		private bool HasPermissionsToWriteDataToCache() {
			// The probe runs once: it sets the flag to true and clears it if creating the
			// directory is denied.
			if(!hasPermissionsToSaveData.HasValue) {
				hasPermissionsToSaveData = true;
				try {
					String cacheDirectoryPath = MobileCacheLocationDirectoryPath();
					if(!Directory.Exists(cacheDirectoryPath)) {
						Directory.CreateDirectory(cacheDirectoryPath);
					}
				}
				catch(SecurityException) {
					hasPermissionsToSaveData = false;
				}
				catch(UnauthorizedAccessException) {
					hasPermissionsToSaveData = false;
				}
			}
			return hasPermissionsToSaveData.Value;
		}
	}
}
