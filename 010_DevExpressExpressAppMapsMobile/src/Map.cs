/*
 * Defines the map component sent to the mobile client as part of a view config. Every property
 * reads and writes the component's own keyed store through TryGetValue and the indexer, using the
 * same key as its JSON name. The C# name and the client key can therefore differ, as with
 * MarkersDataSource and listViewDataSource. The constructor fixes the component type to map and
 * sets the boolean defaults; the other properties stay unset until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp.Maps.Mobile.Helpers;
using DevExpress.ExpressApp.Mobile.MobileModel;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Maps.Mobile {

    [DisableDefaultStylesApplying]
    public class Map : TitledComponent
    {
        
        /// <summary>
        /// The details popup, map controls and auto-adjust start off and HTML encoding starts on,
        /// so a caller must change these explicitly.
        /// </summary>
        public Map() {
            Type = "map";
            IsShowDetailsEnabled = false;
            ControlsEnabled = false;
            AutoAdjust = false;
            EncodeHtml = true;
        }


        /// <summary>
        /// Like ObjectKeyPropertyName, MarkersDetailViewId and MarkerPropertyName, this property is
        /// hidden from the editor browser and from help.
        /// </summary>
        [JsonProperty(PropertyName = "listViewDataSource")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXHelpExclude(true)]
        public string MarkersDataSource
        {
            get { return TryGetValue<string>("listViewDataSource"); }
            set { this["listViewDataSource"] = value; }
        }

        [JsonProperty(PropertyName = "key")]
        public string Key
        {
            get { return TryGetValue<string>("key"); }
            set { this["key"] = value; }
        }

        /// <summary>
        /// Width and Height are strings here, so sizes such as auto, as the marker popup uses, can
        /// be passed, while MapSettings keeps them as int and those values need converting.
        /// </summary>
        [JsonProperty(PropertyName = "width")]
        public string Width
        {
            get { return TryGetValue<string>("width"); }
            set { this["width"] = value; }
        }

        [JsonProperty(PropertyName = "height")]
        public string Height
        {
            get { return TryGetValue<string>("height"); }
            set { this["height"] = value; }
        }

        [JsonProperty(PropertyName = "zoom")]
        public int ZoomLevel
        {
            get { return TryGetValue<int>("zoom"); }
            set { this["zoom"] = value; }
        }

        /// <summary>
        /// The map type is a plain string here, but MapSettings.Type is an enum, so a value taken
        /// from there must be turned into a string before it is assigned.
        /// </summary>
        [JsonProperty(PropertyName = "mapType")]
        public string MapType
        {
            get { return TryGetValue<string>("mapType"); }
            set { this["mapType"] = value; }
        }

        /// <summary>
        /// Serialized as autoAdjust and false by default from the constructor.
        /// </summary>
        [JsonProperty(PropertyName = "autoAdjust")]
        public bool AutoAdjust
        {
            get { return TryGetValue<bool>("autoAdjust"); }
            set { this["autoAdjust"] = value; }
        }

        /// <summary>
        /// The center is serialized as a MapPoint, so it reaches the client as an object with lat
        /// and lng.
        /// </summary>
        [JsonProperty(PropertyName = "center")]
        public MapPoint  Center
        {
            get { return TryGetValue<MapPoint>("center"); }
            set { this["center"] = value; }
        }

        [JsonProperty(PropertyName = "controls")]
        public bool ControlsEnabled
        {
            get { return TryGetValue<bool>("controls"); }
            set { this["controls"] = value; }
        }

        [JsonProperty(PropertyName = "objectKeyPropertyName")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXHelpExclude(true)]
        public string ObjectKeyPropertyName
        {
            get { return TryGetValue<string>("objectKeyPropertyName"); }
            set { this["objectKeyPropertyName"] = value; }
        }


        [JsonProperty(PropertyName = "markersDetailViewId")]
        [DXHelpExclude(true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string MarkersDetailViewId
        {
            get { return TryGetValue<string>("markersDetailViewId"); }
            set { this["markersDetailViewId"] = value; }
        }

        [JsonProperty(PropertyName = "markerPropertyName")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXHelpExclude(true)]
        public string MarkerPropertyName
        {
            get { return TryGetValue<string>("markerPropertyName"); }
            set { this["markerPropertyName"] = value; }
        }

        /// <summary>
        /// Defaults to false in the constructor.
        /// </summary>
        [JsonProperty(PropertyName = "isShowDetailsEnabled")]
        public bool IsShowDetailsEnabled
        {
            get { return TryGetValue<bool>("isShowDetailsEnabled"); }
            set { this["isShowDetailsEnabled"] = value; }
        }

        /// <summary>
        /// Set to true by the constructor, unlike the other boolean flags.
        /// </summary>
        [JsonProperty(PropertyName = "encodeHtml")]
        public bool EncodeHtml
        {
            get { return TryGetValue<bool>("encodeHtml"); }
            set { this["encodeHtml"] = value; }
        }

        [JsonProperty(PropertyName = "routesData")]
        public List<Route> Routes
        {
            get { return TryGetValue<List<Route>>("routesData"); }
            set { this["routesData"] = value; }
        }

        /// <summary>
        /// This property and the three custom function properties are plain strings, while
        /// OnLongClick and OnInitialized take Method objects built from logic calls, like the popup
        /// button's OnClick.
        /// </summary>
        [JsonProperty(PropertyName = "markerClickFunction")]
        public string OnMarkerClick
        {
            get { return TryGetValue<string>("markerClickFunction"); }
            set { this["markerClickFunction"] = value; }
        }

        [JsonProperty(PropertyName = "onLongClick")]
        public Method OnLongClick
        {
            get { return TryGetValue<Method>("onLongClick"); }
            set { this["onLongClick"] = value; }
        }

        [JsonProperty(PropertyName = "onInitialized")]
        public Method OnInitialized
        {
            get { return TryGetValue<Method>("onInitialized"); }
            set { this["onInitialized"] = value; }
        }

        [JsonProperty(PropertyName = "customInitializeFunction")]
        public string OnCustomize
        {
            get { return TryGetValue<string>("customInitializeFunction"); }
            set { this["customInitializeFunction"] = value; }
        }

        [JsonProperty(PropertyName = "customMarkerProcessingFunction")]
        public string OnMarkerProcessing
        {
            get { return TryGetValue<string>("customMarkerProcessingFunction"); }
            set { this["customMarkerProcessingFunction"] = value; }
        }
        
        [JsonProperty(PropertyName = "customProcessDatasourceFunction")]
        public string OnDataSourceProcessing
        {
            get { return TryGetValue<string>("customProcessDatasourceFunction"); }
            set { this["customProcessDatasourceFunction"] = value; }
        }
    }
}
