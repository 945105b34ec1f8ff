/*
 * Names a module and its source path for JSON output.
 */
using System;
using Newtonsoft.Json;
namespace DevExpress.ExpressApp.Mobile.MobileModel {
	public class MobileModule {
		string source = "";
		[JsonProperty(PropertyName = "name")]
		public string Name { get; set; }

		[JsonProperty(PropertyName = "src")]
		public string Source {
			get {
				if(source == null) {
					return null;
				}
				if(!string.IsNullOrEmpty(source)) {
					return source;
				}
				// The fallback applies when the stored source is empty but not null. For example,
				// Name "Reports" yields "modules/reports".
				return string.Format("modules/{0}", Name.ToLower());
			}
			set { source = value; }
		}

		[JsonProperty(PropertyName = "createOnRun")]
		public bool CreateOnRun { get; set; }
	}
}
