/*
 * Serves generated mobile-client artifacts over WCF web endpoints. AppConfig returns the client
 * application model as JSON, PhoneGapConfig turns a posted config.xml template into a completed
 * PhoneGap configuration, and Log returns recent trace entries. Each request builds a fresh
 * application of type T through CreateApplication and disposes it before returning the response
 * stream. Failures are logged through Tracer; AppConfig wraps them in an HTTP 500 fault carrying
 * the message, while PhoneGapConfig rethrows them unchanged.
 */
using DevExpress.ExpressApp.DataService;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.Persistent.Base.Tracing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Xml.Linq;
namespace DevExpress.ExpressApp.Mobile.Services {
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class MobileMetadataService<T> : IMobileMetadataService where T : MobileApplication {
		/// <summary>
		/// Each plugin element goes just before the closing widget tag, followed by a newline: the
		/// fixed gradle-support plugin first, then the application's extra plugins. Because each
		/// insert lands before the closing tag, the plugins keep list order. A template without
		/// &lt;/widget&gt; makes IndexOf return -1, and Insert then throws.
		/// </summary>
		internal string UpdatePhoneGapPluginsInConfig(string configTemplate, MobileApplication application) {
			var result = new List<string>() { "<gap:plugin name=\"cordova-android-support-gradle-release\" source=\"npm\" />" };
			result.AddRange(application.AdditionalPhoneGapPlugins);
			foreach(var plugin in result) {
				configTemplate = configTemplate.Insert(configTemplate.IndexOf("</widget>"), plugin + Environment.NewLine);
			}
			return configTemplate;
		}
		protected virtual T CreateApplication() {
			return XafDataService<T>.CreateApplication();
		}
		/// <summary>
		/// The writer is flushed but not disposed, since disposing it would also close the
		/// MemoryStream. The position is rewound so the caller reads from the start.
		/// </summary>
		private MemoryStream GetStream(string content) {
			MemoryStream ms = new MemoryStream();
			StreamWriter writer = new StreamWriter(ms);
			writer.Write(content);
			writer.Flush();
			ms.Position = 0;
			return ms;
		}
		public virtual Stream AppConfig(string dataServiceUrl) {
			try {
				using(MobileApplication application = CreateApplication()) {
					string content = JsonSerializationHelper.Serialize(application.GetClientApplicationModel(dataServiceUrl), null);
					// WebOperationContext.Current is null outside a WCF web call, so the content
					// type is set only when a context exists.
					if(WebOperationContext.Current != null) {
						WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
					}
					return GetStream(content);
				}
			}
			catch(Exception ex) {
				string message = "Cannot build a mobile application due to the following error: " + ex.Message;
				Tracer.LogError(ex);
				throw new WebFaultException<string>(message, HttpStatusCode.InternalServerError);
			}
		}
		public string Log() {
			return Tracer.GetLastEntriesAsString();
		}
		[System.Security.SecurityCritical]
		[WebInvoke]
		public Stream PhoneGapConfig(Stream configTemplateStream) {
			try {
				string configTemplate = new StreamReader(configTemplateStream).ReadToEnd();
				MemoryStream ms = new MemoryStream();
				using(MobileApplication application = CreateApplication()) {
					application.CreateMainWindow();
					configTemplate = this.UpdatePhoneGapPluginsInConfig(configTemplate, application);
					XDocument config = XDocument.Load(new StringReader(configTemplate));
					// The customization may return a different document, so the returned one is
					// what gets saved.
					config = application.RaiseCustomizePhoneGapConfig(config);
					config.Save(ms);
					ms.Flush();
					if(WebOperationContext.Current != null) {
						WebOperationContext.Current.OutgoingResponse.ContentType = "application/xml";
						WebOperationContext.Current.OutgoingResponse.Headers.Add("content-disposition", string.Format("attachment; filename=\"config.xml\""));
					}
					// Rewinds the stream so the response is sent from its start. The stream stays
					// usable after the using block because only the application is disposed.
					ms.Position = 0;
				}
				return ms;
			}
			catch(Exception ex) {
				Tracer.LogError(ex);
				// A bare throw keeps the original exception type and stack trace, unlike
				// AppConfig, which wraps errors in a WebFaultException.
				throw;
			}
		}
	}
}
