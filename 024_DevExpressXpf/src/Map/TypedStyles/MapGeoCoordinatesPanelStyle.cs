/*
 * Typed style and trigger members for MapGeoCoordinatesPanel's eight display strings: degrees,
 * minutes, seconds and cardinal point for latitude, and the same four for longitude. Both classes
 * extend their MapCoordinatesPanel counterparts, so the inherited CoordPoint is available
 * alongside these strings. Each accessor calls the base GetValue with the panel's dependency
 * property identifier and typeof(MapGeoCoordinatesPanel), or calls SetValue with that identifier.
 * The style class pairs each string with a _Source member that stores a MarkupExtension against
 * the same identifier. The trigger extension repeats only the eight plain strings.
 */
using System;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class MapGeoCoordinatesPanelStyle : MapCoordinatesPanelStyle {
        /// <summary>
        /// Points the style at MapGeoCoordinatesPanel in place of the base target,
        /// MapCoordinatesPanel. CoordPoint members inherited from MapCoordinatesPanelStyle still
        /// use MapCoordinatesPanel.CoordPointProperty.
        /// </summary>
        protected override Type GetTargetType() { return typeof(MapGeoCoordinatesPanel); }
        /// <summary>
        /// Every latitude and longitude part here is a string, so values such as degrees or minutes
        /// are stored as text. No number parsing, range check or agreement between parts happens in
        /// this class. A degrees string and a cardinal-point string are set independently.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeCardinalPoint")]
        public string LatitudeCardinalPoint { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty, value); }
		}
        /// <summary>
        /// Each _Source member repeats its plain member's description key and dependency property.
        /// Setting both LatitudeCardinalPoint and LatitudeCardinalPoint_Source therefore addresses
        /// LatitudeCardinalPointProperty twice.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeCardinalPoint")]
        public MarkupExtension LatitudeCardinalPoint_Source { get { return GetSource_(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty); } set { SetSource(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty, value); } }
        /// <summary>
        /// The degrees, minutes and seconds members are separate properties; nothing here derives
        /// one from another or from CoordPoint.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeDegrees")]
        public string LatitudeDegrees { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeDegreesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeDegreesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeDegrees")]
        public MarkupExtension LatitudeDegrees_Source { get { return GetSource_(MapGeoCoordinatesPanel.LatitudeDegreesProperty); } set { SetSource(MapGeoCoordinatesPanel.LatitudeDegreesProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeMinutes")]
        public string LatitudeMinutes { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeMinutesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeMinutesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeMinutes")]
        public MarkupExtension LatitudeMinutes_Source { get { return GetSource_(MapGeoCoordinatesPanel.LatitudeMinutesProperty); } set { SetSource(MapGeoCoordinatesPanel.LatitudeMinutesProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeSeconds")]
        public string LatitudeSeconds { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeSecondsProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeSecondsProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeSeconds")]
        public MarkupExtension LatitudeSeconds_Source { get { return GetSource_(MapGeoCoordinatesPanel.LatitudeSecondsProperty); } set { SetSource(MapGeoCoordinatesPanel.LatitudeSecondsProperty, value); } }
        /// <summary>
        /// The longitude group mirrors the latitude group member for member, with the
        /// Longitude*Property identifiers in place of the Latitude* ones.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeCardinalPoint")]
        public string LongitudeCardinalPoint { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeCardinalPoint")]
        public MarkupExtension LongitudeCardinalPoint_Source { get { return GetSource_(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty); } set { SetSource(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeDegrees")]
        public string LongitudeDegrees { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeDegreesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeDegreesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeDegrees")]
        public MarkupExtension LongitudeDegrees_Source { get { return GetSource_(MapGeoCoordinatesPanel.LongitudeDegreesProperty); } set { SetSource(MapGeoCoordinatesPanel.LongitudeDegreesProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeMinutes")]
        public string LongitudeMinutes { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeMinutesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeMinutesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeMinutes")]
        public MarkupExtension LongitudeMinutes_Source { get { return GetSource_(MapGeoCoordinatesPanel.LongitudeMinutesProperty); } set { SetSource(MapGeoCoordinatesPanel.LongitudeMinutesProperty, value); } }
        /// <summary>
        /// A plain member must be paired with its own _Source member. Pairing
        /// LongitudeSeconds_Source with another identifier would make the two members address
        /// different properties.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeSeconds")]
        public string LongitudeSeconds { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeSecondsProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeSecondsProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeSeconds")]
        public MarkupExtension LongitudeSeconds_Source { get { return GetSource_(MapGeoCoordinatesPanel.LongitudeSecondsProperty); } set { SetSource(MapGeoCoordinatesPanel.LongitudeSecondsProperty, value); } }
    }
        /// <summary>
        /// Inherits CoordPoint from MapCoordinatesPanelTriggerExtension. Like the Cartesian
        /// trigger, it offers no _Source variants, so trigger conditions on these strings take
        /// literal text only.
        /// </summary>
        public class MapGeoCoordinatesPanelTriggerExtension : MapCoordinatesPanelTriggerExtension {
        /// <summary>
        /// Trigger accessors use the same identifiers and owner type as the style's, so a style
        /// setter and a trigger on, say, LatitudeCardinalPoint address the same dependency
        /// property.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeCardinalPoint")]
        public string LatitudeCardinalPoint { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeCardinalPointProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeDegrees")]
        public string LatitudeDegrees { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeDegreesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeDegreesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeMinutes")]
        public string LatitudeMinutes { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeMinutesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeMinutesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LatitudeSeconds")]
        public string LatitudeSeconds { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LatitudeSecondsProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LatitudeSecondsProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeCardinalPoint")]
        public string LongitudeCardinalPoint { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeCardinalPointProperty, value); }
		}
        /// <summary>
        /// The longitude trigger members follow the same pattern as the latitude ones above. Each
        /// reads and writes its Longitude*Property as a string.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeDegrees")]
        public string LongitudeDegrees { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeDegreesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeDegreesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeMinutes")]
        public string LongitudeMinutes { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeMinutesProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeMinutesProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapGeoCoordinatesPanel), "LongitudeSeconds")]
        public string LongitudeSeconds { 
				get { return GetValue<string>(MapGeoCoordinatesPanel.LongitudeSecondsProperty, typeof(MapGeoCoordinatesPanel)); } 
				set { SetValue(MapGeoCoordinatesPanel.LongitudeSecondsProperty, value); }
		}
    }
}
