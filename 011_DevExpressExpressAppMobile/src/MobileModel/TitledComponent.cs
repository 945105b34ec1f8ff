/*
 * Adds title, validity, validation-error and disabled entries to a component. Each entry is stored
 * under its own dictionary key and serialized under the same JSON name. IsValid is held as a
 * string and Disabled as an untyped object, so callers decide what they store.
 */
using System;
using Newtonsoft.Json;
namespace DevExpress.ExpressApp.Mobile.MobileModel {
	public class TitledComponent : Component {
		[JsonProperty(PropertyName = "title")]
		public string Title {
			get { return TryGetValue<string>("title"); }
			set { this["title"] = value; }
		}

		[JsonProperty(PropertyName = "isValid")]
		public string IsValid {
			get { return TryGetValue<string>("isValid"); }
			set { this["isValid"] = value; }
		}

		[JsonProperty(PropertyName = "validationError")]
		public string ValidationError {
			get { return TryGetValue<string>("validationError"); }
			set { this["validationError"] = value; }
		}

		[JsonProperty(PropertyName = "disabled")]
		public Object Disabled {
			get { return TryGetValue<Object>("disabled"); }
			set { this["disabled"] = value; }
		}
	}
}
