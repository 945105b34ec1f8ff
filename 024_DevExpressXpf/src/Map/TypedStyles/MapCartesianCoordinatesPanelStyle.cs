/*
 * Strongly typed style and trigger members for MapCartesianCoordinatesPanel, so its CoordX, CoordY
 * and MeasureUnit can be set with checked types instead of property names in strings. Each
 * accessor hands the panel's dependency property identifier to the base class's GetValue or
 * SetValue, and the getters also pass the owner type. The style class extends
 * MapCoordinatesPanelStyle and adds a _Source companion for each property; the companion stores a
 * MarkupExtension against the same identifier. The trigger extension repeats the three plain
 * properties with no _Source companions.
 */
using System;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class MapCartesianCoordinatesPanelStyle : MapCoordinatesPanelStyle {
        /// <summary>
        /// Replaces the inherited target type, MapCoordinatesPanel, with the Cartesian panel. The
        /// inherited CoordPoint members still use MapCoordinatesPanel's identifier.
        /// </summary>
        protected override Type GetTargetType() { return typeof(MapCartesianCoordinatesPanel); }
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordX")]
        public string CoordX { 
				// GetValue<string> types the result as string, so these coordinates reach the
				// caller as text, not numbers; no parsing or formatting happens here.
				get { return GetValue<string>(MapCartesianCoordinatesPanel.CoordXProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.CoordXProperty, value); }
		}
        /// <summary>
        /// Shares both the description key and the dependency property with CoordX. Setting CoordX
        /// and CoordX_Source on one style therefore sends two entries for the same property to the
        /// base helpers.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordX")]
        public MarkupExtension CoordX_Source { get { return GetSource_(MapCartesianCoordinatesPanel.CoordXProperty); } set { SetSource(MapCartesianCoordinatesPanel.CoordXProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordY")]
        public string CoordY { 
				get { return GetValue<string>(MapCartesianCoordinatesPanel.CoordYProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.CoordYProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordY")]
        public MarkupExtension CoordY_Source { get { return GetSource_(MapCartesianCoordinatesPanel.CoordYProperty); } set { SetSource(MapCartesianCoordinatesPanel.CoordYProperty, value); } }
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "MeasureUnit")]
        public string MeasureUnit { 
				get { return GetValue<string>(MapCartesianCoordinatesPanel.MeasureUnitProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.MeasureUnitProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "MeasureUnit")]
        public MarkupExtension MeasureUnit_Source { get { return GetSource_(MapCartesianCoordinatesPanel.MeasureUnitProperty); } set { SetSource(MapCartesianCoordinatesPanel.MeasureUnitProperty, value); } }
    }
        /// <summary>
        /// Derives from MapCoordinatesPanelTriggerExtension, so a trigger can also test the
        /// inherited CoordPoint. Trigger members take plain values only, because no _Source
        /// variants are declared here.
        /// </summary>
        public class MapCartesianCoordinatesPanelTriggerExtension : MapCoordinatesPanelTriggerExtension {
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordX")]
        public string CoordX { 
				get { return GetValue<string>(MapCartesianCoordinatesPanel.CoordXProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.CoordXProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "CoordY")]
        public string CoordY { 
				get { return GetValue<string>(MapCartesianCoordinatesPanel.CoordYProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.CoordYProperty, value); }
		}
        /// <summary>
        /// MeasureUnit is stored as a string like the coordinates. Any text is accepted, and this
        /// class does not check it against a list of units.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapCartesianCoordinatesPanel), "MeasureUnit")]
        public string MeasureUnit { 
				get { return GetValue<string>(MapCartesianCoordinatesPanel.MeasureUnitProperty, typeof(MapCartesianCoordinatesPanel)); } 
				set { SetValue(MapCartesianCoordinatesPanel.MeasureUnitProperty, value); }
		}
    }
}
