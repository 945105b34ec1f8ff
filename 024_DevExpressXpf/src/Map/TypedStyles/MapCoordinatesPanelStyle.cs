/*
 * Base typed style and trigger for MapCoordinatesPanel, with one property, CoordPoint, read and
 * written through the base GetValue/SetValue using MapCoordinatesPanel.CoordPointProperty. The
 * Cartesian and geographic panel styles derive from these two classes, so CoordPoint reaches them
 * too.
 */
using System;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class MapCoordinatesPanelStyle : ControlStyle {
        protected override Type GetTargetType() { return typeof(MapCoordinatesPanel); }
        [DXTypedStyleDescriptionAttribute(typeof(MapCoordinatesPanel), "CoordPoint")]
        public DevExpress.Map.CoordPoint CoordPoint { 
				get { return GetValue<DevExpress.Map.CoordPoint>(MapCoordinatesPanel.CoordPointProperty, typeof(MapCoordinatesPanel)); } 
				set { SetValue(MapCoordinatesPanel.CoordPointProperty, value); }
		}
        /// <summary>
        /// Stores a MarkupExtension under the same CoordPointProperty as CoordPoint, so the two
        /// members address one property.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapCoordinatesPanel), "CoordPoint")]
        public MarkupExtension CoordPoint_Source { get { return GetSource_(MapCoordinatesPanel.CoordPointProperty); } set { SetSource(MapCoordinatesPanel.CoordPointProperty, value); } }
    }
        /// <summary>
        /// Derives from ControlTriggerExtension by its full name and offers CoordPoint without a
        /// _Source variant.
        /// </summary>
        public class MapCoordinatesPanelTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension {
        [DXTypedStyleDescriptionAttribute(typeof(MapCoordinatesPanel), "CoordPoint")]
        public DevExpress.Map.CoordPoint CoordPoint { 
				get { return GetValue<DevExpress.Map.CoordPoint>(MapCoordinatesPanel.CoordPointProperty, typeof(MapCoordinatesPanel)); } 
				set { SetValue(MapCoordinatesPanel.CoordPointProperty, value); }
		}
    }
}
