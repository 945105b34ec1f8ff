/*
 * Patches the mobile client's module manifest as it is served. Init builds the module-to-file map
 * and subscribes to the application's ModifyMobileResource event. From then on, any resource whose
 * name contains xafmobile/module.json is deserialized into ModuleConfig, gets the mapped script
 * file names appended to its files list, and is serialized back into the event's contents. The
 * manifest is left as is when the application lists no additional DevExtreme modules.
 */
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Services.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;

namespace DevExpress.ExpressApp.Mobile {
	public class MobileResourcesPatcher {
		private MobileApplication mobileApplication;
		/// <summary>
		/// Filled only in Init, which is also where the handler is subscribed, so the map exists
		/// before any manifest passes through.
		/// </summary>
		private Dictionary<DevExtremeModule, string> devExtremeModules;
		public MobileResourcesPatcher(MobileApplication mobileApplication) {
			this.mobileApplication = mobileApplication;
		}
		public virtual void Init() {
			this.devExtremeModules = new Dictionary<DevExtremeModule, string>();
			devExtremeModules.Add(DevExtremeModule.Viz, "dx.viz.js");
			mobileApplication.ModifyMobileResource += MobileApplication_ModifyMobileResource;
		}
		private void MobileApplication_ModifyMobileResource(object sender, ModifyMobileResourceEventArgs e) {
			if(e.Name.Contains("xafmobile/module.json")) {
				if(mobileApplication.AdditionalDevExtremeModules.Count > 0) {
					JsonSerializationHelper serializationHelper = new JsonSerializationHelper();
					ModuleConfig config = serializationHelper.DeserializeByteArray<ModuleConfig>(e.Contents);
					// Every mapped file is appended once the count is above zero; with the single
					// Viz entry, the files list gains dx.viz.js.
					foreach(DevExtremeModule module in devExtremeModules.Keys) {
						config.Files.Add(devExtremeModules[module]);
					}
					e.Contents = serializationHelper.SerializeToByteArray(config);
				}
			}
		}
	}
	public class ModuleConfig {
		/// <summary>
		/// DefaultValueHandling.Ignore drops the namespace key from the output when Namespace is
		/// null.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("namespace", DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore)]
		public string Namespace { get; set; }
		[Newtonsoft.Json.JsonProperty("main")]
		public string Main { get; set; }
		[Newtonsoft.Json.JsonProperty("files")]
		public List<string> Files { get; set; }
	}
}
