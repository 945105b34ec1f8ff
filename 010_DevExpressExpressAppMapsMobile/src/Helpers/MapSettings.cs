/*
 * Plain settings holders for a map. MapSettings collects size, zoom, type, center, API key and
 * route options, and MapPoint is an immutable coordinate pair that serializes to JSON as lat and
 * lng.
 */
using System;
using Newtonsoft.Json;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class MapSettings {
        public int Height { get; set; }
        public int Width { get; set; }
        public int ZoomLevel { get; set; }
        public string GoogleApiKey { get; set; }
        public MapType Type { get; set; }
        public bool IsControlsEnabled { get; set; }
        public bool IsShowDetailsEnabled { get; set; }
        public MapPoint Center { get; set; }
        public RouteSettings RouteSettings { get; set; }
        /// <summary>
        /// False when RouteSettings is null, so callers need not check for null before reading
        /// Enabled.
        /// </summary>
        public bool IsRouteEnabled { get { return RouteSettings != null && RouteSettings.Enabled; } }
    }

    public class MapPoint {
        [JsonProperty(PropertyName = "lat")]
        public double Latitude { get; private set; }
        [JsonProperty(PropertyName = "lng")]
        public double Longitude { get; private set; }

        public MapPoint(double latitude, double longitude) {
            Longitude = longitude;
            Latitude = latitude;
        }
    }
}
