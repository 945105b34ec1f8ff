/*
 * Describes the client-side report viewer component of the mobile UI. Each property reads and
 * writes a named entry of the component's own dictionary, and JsonProperty gives the same name
 * when it is serialized.
 */
using DevExpress.ExpressApp.Mobile.MobileModel;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class ReportViewer : CustomComponent {
        public ReportViewer() {
            // The type name tells the client which widget renders this component.
            Type = "reportviewer";
        }
        /// <summary>
        /// Reading a property never set goes through TryGetValue, not a plain indexer lookup.
        /// </summary>
        [JsonProperty(PropertyName = "listViewDataSource")]
        public string DataSource {
            get { return TryGetValue<string>("listViewDataSource"); }
            set {
                this["listViewDataSource"] = value;
            }
        }
        [JsonProperty(PropertyName = "reportKeyPropertyName")]
        public string ReportKeyPropertyName {
            get { return TryGetValue<string>("reportKeyPropertyName"); }
            set {
                this["reportKeyPropertyName"] = value;
            }
        }
        [JsonProperty(PropertyName = "reportHandlerUri")]
        public string ReportHandlerUri {
            get { return TryGetValue<string>("reportHandlerUri"); }
            set {
                this["reportHandlerUri"] = value;
            }
        }
        [JsonProperty(PropertyName = "detailViewId")]
        public string DetailViewId {
            get { return TryGetValue<string>("detailViewId"); }
            set {
                this["detailViewId"] = value;
            }
        }
    }
}
