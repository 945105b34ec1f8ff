/*
 * Serves static mobile resources over HTTP. A request is redirected first when its URL lacks the
 * expected versioned static path. Otherwise the path is stripped of its bundle and version parts
 * and passed to a chain of resource readers, and the first reader that succeeds supplies the
 * bytes, optionally rewritten by the application. The mobile application is created lazily when a
 * reader or modifier asks for it, and it is disposed at the end of each request, so no instance
 * outlives a request. IsReusable is false, so ASP.NET does not reuse a handler object across
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.ResourcesHttpHandler;
using DevExpress.ExpressApp.DataService;
using System.Text.RegularExpressions;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Mobile {
	public class MobileResourcesHttpHandler<T> : IHttpHandler, IMobileApplicationHolder where T : MobileApplication {
		private string playerVersionName = null;
		/// <summary>
		/// Runs once per closed generic handler type, before any instance is used, and selects the
		/// open generic WcfInstanceContextValueManager&lt;&gt; as the value manager type.
		/// </summary>
		static MobileResourcesHttpHandler() {
			ValueManager.ValueManagerType = typeof(WcfInstanceContextValueManager<>).GetGenericTypeDefinition();
		}
		private T mobileApplication = null;
		/// <summary>
		/// Creates T with its parameterless constructor, then calls Setup and CheckCompatibility
		/// once. Later calls reuse that instance until ProcessRequest disposes it and clears the
		/// field.
		/// </summary>
		public virtual MobileApplication MobileApplication {
			get {
				if(mobileApplication == null) {
					mobileApplication = Activator.CreateInstance<T>();
					mobileApplication.Setup();
					mobileApplication.CheckCompatibility();
				}
				return mobileApplication;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DXHelpExclude(true)]
		public bool NeedRedirect(string path, out string redirectPath) {
			redirectPath = null;
			if(path.EndsWith("/Static", StringComparison.InvariantCultureIgnoreCase)) {
				redirectPath = path + "/17.2.7.0/Index.html";
			}
			else if(!path.Contains("17.2.7.0")) {
				string pattern = @"^/Static/\d+\.\d+\.\d+\.\d+/";
				Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
				redirectPath = regex.Replace(path, "/Static/17.2.7.0/");
			}
			return !string.IsNullOrEmpty(redirectPath);
		}
		/// <summary>
		/// Only null triggers a reread, so an empty result from the resource is cached as well.
		/// </summary>
		protected string GetPlayerVersion() {
			if(playerVersionName != null) {
				return playerVersionName;
			}
			playerVersionName = GetPlayerVersionFromResources();
			return playerVersionName;
		}
		protected string GetPlayerVersionFromResources() {
			var playerVersionLine = GetPlayerVersionLineFromResources();
			// For a first line such as "var x; // Version: '1.2.3'" the single group captures
			// "1.2.3". Without a match the result is an empty string.
			const string regexPattern = @".* Version: '([0-9.]+)'.*";
			Regex regex = new Regex(regexPattern, RegexOptions.IgnoreCase);
			Match match = regex.Match(playerVersionLine);
			string result = "";
			if(match.Success && match.Groups.Count == 2) {
				result = match.Groups[1].Value;
			}
			return result;
		}
		protected string GetPlayerVersionLineFromResources() {
			const string resourceName = "DevExpress.ExpressApp.Mobile.Resources.Static.main.config.js";
			string resourceContent = MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly(resourceName);
			// Keeps the text before the first Environment.NewLine. If the resource has no such
			// line break, IndexOf returns -1 and Substring throws.
			return resourceContent.Substring(0, resourceContent.IndexOf(Environment.NewLine));
		}
		private string RemoveBundlesVersionFromPath(string path) {
			return path.Replace("@" + GetPlayerVersion(), "");
		}
		private string RemoveVersionAndStartingSlash(string path) {
			if(path.StartsWith("/")) {
				path = path.Substring(1);
			}
			return path.Substring(path.IndexOf("17.2.7.0") + "17.2.7.0".Length + 1);
		}
		public void ProcessRequest(HttpContext context) {
			var rawUrl = context.Request.RawUrl;
			// The trailing slash is trimmed so that "/Static/" also matches the "/Static" suffix
			// test in NeedRedirect.
			var rawUrlTrimmed = rawUrl.TrimEnd('/');
			string redirectionUrl;
			if(NeedRedirect(rawUrlTrimmed, out redirectionUrl)) {
				// Passing false keeps the thread running instead of ending the response at once.
				// CompleteRequest then skips the remaining pipeline events.
				context.Response.Redirect(redirectionUrl, false);
				context.ApplicationInstance.CompleteRequest();
				return;
			}
			// Request.Path excludes the query string, unlike the RawUrl used for the redirect
			// check.
			var httpPath = context.Request.Path.TrimEnd('/');
			var path = ProcessPath(httpPath);
			List<IMobileResourcesReader> mobileResourcesReaders = new List<IMobileResourcesReader>();
			CreateMobileResourcesReaders(mobileResourcesReaders);
			var isSucceeded = false;
			var contents = (byte[])null;
			// Order matters: the first reader that returns true wins, and later readers are not
			// tried. Setup runs just before each read, and some readers create the lazy
			// application there.
			foreach(IMobileResourcesReader mobileResourcesReader in mobileResourcesReaders) {
				mobileResourcesReader.Setup(this);
				if(mobileResourcesReader.TryReadResource(path, out contents)) {
					if(NeedToModifyMobileResource(mobileResourcesReader, path, contents)) {
						contents = GetModifiedMobileResource(mobileResourcesReader, path, contents);
					}
					isSucceeded = true;
					break;
				}
			}
			if(isSucceeded) {
				context.Response.BinaryWrite(contents);
				// The content type is chosen from the processed path, not from the raw URL.
				context.Response.ContentType = ContentTypeHelper.GetContentType(path);
			}
			else {
				context.Response.StatusCode = 404;
				CompleteRequestInCaseOf404(context);
			}
			// The application exists only if something accessed MobileApplication during this
			// request. Clearing the field makes the next request build a fresh one.
			if(mobileApplication != null) {
				mobileApplication.Dispose();
				mobileApplication = null;
			}
		}
		protected virtual string ProcessPath(string path) {
			path = RemoveBundlesVersionFromPath(path);
			path = RemoveVersionAndStartingSlash(path);
			return path;
		}
		protected virtual bool NeedToModifyMobileResource(IMobileResourcesReader mobileResourcesReader, string resourcePath, byte[] contents) {
			// Besides the file-system and module readers, any path containing "modules" is
			// modified, whichever reader served it.
			return mobileResourcesReader is FileSystemResourcesReader || mobileResourcesReader is ModulesResourcesReader || resourcePath.Contains("modules");
		}
		protected virtual byte[] GetModifiedMobileResource(IMobileResourcesReader mobileResourcesReader, string resourcePath, byte[] contents) {
			return MobileApplication.RaiseModifyMobileResource(resourcePath, contents);
		}
		/// <summary>
		/// Readers are added in the order they are tried, so an override can add readers or change
		/// the precedence.
		/// </summary>
		protected virtual void CreateMobileResourcesReaders(List<IMobileResourcesReader> readersList) {
			readersList.Add(new FileSystemResourcesReader());
			readersList.Add(new XafMobileAssemblyResourcesReader());
			readersList.Add(new ModulesResourcesReader());
			readersList.Add(new FileDownloaderResourcesReader());
		}
		/// <summary>
		/// A 404 is finished with CompleteRequest so the rest of the pipeline does not run.
		/// Subclasses can replace this.
		/// </summary>
		protected virtual void CompleteRequestInCaseOf404(HttpContext context) {
			context.ApplicationInstance.CompleteRequest();
		}
		public bool IsReusable {
			get {
				return false;
			}
		}
	}
}
