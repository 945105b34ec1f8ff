/*
 * A component description kept as a string-keyed dictionary for JSON output. Each typed property
 * reads and writes one fixed key through TryGetValue, so a key that was never set reads as null or
 * false instead of throwing. The constructor always stores an empty style map.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace DevExpress.ExpressApp.Mobile.MobileModel {
	public class Component : NullValueDictionary {
		public Component() {
			Style = new Dictionary<string, string>();
		}
		[JsonProperty(PropertyName = "id")]
		public string Id {
			get { return TryGetValue<string>("id"); }
			set { this["id"] = value; }
		}

		[JsonProperty(PropertyName = "type")]
		public string Type {
			get { return TryGetValue<string>("type"); }
			set { this["type"] = value; }
		}

		[JsonProperty(PropertyName = "visible")]
		public Object Visible {
			get { return TryGetValue<Object>("visible"); }
			set { this["visible"] = value; }
		}

		[JsonProperty(PropertyName = "style")]
		public Dictionary<string, string> Style {
			get { return TryGetValue<Dictionary<string, string>>("style"); }
			set { this["style"] = value; }
		}

		[JsonProperty(PropertyName = "encode")]
		public bool Encode {
			// A missing key yields false; a stored value that is not a bool fails the cast in
			// TryGetValue.
			get { return TryGetValue<bool>("encode"); }
			set { this["encode"] = value; }
		}
		/// <summary>
		/// Subclasses call this, as CustomComponent does in its constructor, to add the two
		/// view-model entries.
		/// </summary>
		protected virtual void FillViewModels() { 
			this["parentViewModel"] = "$model"; 
			this["globalViewModel"] = "$global"; 
		}
	}
}
