/*
 * A Platform entry that also serializes a modal flag under the JSON key modal.
 */
using DevExpress.ExpressApp.Mobile.MobileModel;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class PlatformWithModalSupport : Platform {
        [JsonProperty(PropertyName = "modal")]
        public bool Modal { get; set; }

    }
}
