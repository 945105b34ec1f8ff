/*
 * Exposes MapControl's dependency properties as typed trigger properties, so a trigger condition
 * on a map can be written with compile-time types. Every member follows the same pattern: the
 * getter calls GetValue with MapControl's property identifier and typeof(MapControl), and the
 * setter calls SetValue with the same identifier. No value is checked, converted or cached in this
 * class, so any value assigned is passed to the base helpers unchanged. Category attributes only
 * group the members in a designer's property grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Map.TypedStyles {
    /// <summary>
    /// The only link between a member here and the map is the identifier passed in. Renaming a
    /// member while keeping its identifier keeps the behavior, but pairing it with the wrong
    /// identifier silently targets another property.
    /// </summary>
    public class MapControlTriggerExtension : ControlTriggerExtension {
        /// <summary>
        /// The order of the Category and description attributes varies from member to member and
        /// has no effect. Only each attribute's arguments matter.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "CacheOptions")]
        [Category("Behavior")]
        public CacheOptions CacheOptions { 
				get { return GetValue<CacheOptions>(MapControl.CacheOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.CacheOptionsProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "CenterPoint")]
        public DevExpress.Map.CoordPoint CenterPoint { 
				get { return GetValue<DevExpress.Map.CoordPoint>(MapControl.CenterPointProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.CenterPointProperty, value); }
		}
        [Category("Presentation")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "CoordinatesPanelOptions")]
        public CoordinatesPanelOptions CoordinatesPanelOptions { 
				get { return GetValue<CoordinatesPanelOptions>(MapControl.CoordinatesPanelOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.CoordinatesPanelOptionsProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "CoordinateSystem")]
        [Category("Behavior")]
        public MapCoordinateSystem CoordinateSystem { 
				get { return GetValue<MapCoordinateSystem>(MapControl.CoordinateSystemProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.CoordinateSystemProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "EnableScrolling")]
        [Category("Behavior")]
        public bool EnableScrolling { 
				get { return GetValue<bool>(MapControl.EnableScrollingProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.EnableScrollingProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "EnableZooming")]
        public bool EnableZooming { 
				get { return GetValue<bool>(MapControl.EnableZoomingProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.EnableZoomingProperty, value); }
		}
        /// <summary>
        /// Size is System.Windows.Size, a width and height in device-independent units. The value
        /// goes to InitialMapSizeProperty unchanged.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "InitialMapSize")]
        [Category("Behavior")]
        public Size InitialMapSize { 
				get { return GetValue<Size>(MapControl.InitialMapSizeProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.InitialMapSizeProperty, value); }
		}
        /// <summary>
        /// MaxZoomLevel and MinZoomLevel are independent doubles here. A trigger may, for example,
        /// set MinZoomLevel to 10 and MaxZoomLevel to 5, and both reach SetValue unchanged because
        /// nothing compares them.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "MaxZoomLevel")]
        public double MaxZoomLevel { 
				get { return GetValue<double>(MapControl.MaxZoomLevelProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.MaxZoomLevelProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "MiniMap")]
        [Category("Appearance")]
        public MiniMap MiniMap { 
				get { return GetValue<MiniMap>(MapControl.MiniMapProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.MiniMapProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "MinZoomLevel")]
        public double MinZoomLevel { 
				get { return GetValue<double>(MapControl.MinZoomLevelProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.MinZoomLevelProperty, value); }
		}
        /// <summary>
        /// The step is a plain double with no sign or range check. A value of 0 or a negative one
        /// reaches MouseWheelZoomingStepProperty as given.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "MouseWheelZoomingStep")]
        public double MouseWheelZoomingStep { 
				get { return GetValue<double>(MapControl.MouseWheelZoomingStepProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.MouseWheelZoomingStepProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "PrintOptions")]
        [Category("Behavior")]
        public MapPrintOptions PrintOptions { 
				get { return GetValue<MapPrintOptions>(MapControl.PrintOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.PrintOptionsProperty, value); }
		}
        [Category("Presentation")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ScalePanelOptions")]
        public ScalePanelOptions ScalePanelOptions { 
				get { return GetValue<ScalePanelOptions>(MapControl.ScalePanelOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ScalePanelOptionsProperty, value); }
		}
        [Category("Presentation")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ScrollButtonsOptions")]
        public ScrollButtonsOptions ScrollButtonsOptions { 
				get { return GetValue<ScrollButtonsOptions>(MapControl.ScrollButtonsOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ScrollButtonsOptionsProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "SearchPanelOptions")]
        [Category("Presentation")]
        public MapSearchPanelOptions SearchPanelOptions { 
				get { return GetValue<MapSearchPanelOptions>(MapControl.SearchPanelOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.SearchPanelOptionsProperty, value); }
		}
        /// <summary>
        /// Unlike most of its neighbours, SelectionMode, ToolTipEnabled and ToolTipTemplate carry
        /// no Category attribute, so a property grid lists them under its default group.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "SelectionMode")]
        public ElementSelectionMode SelectionMode { 
				get { return GetValue<ElementSelectionMode>(MapControl.SelectionModeProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.SelectionModeProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "SelectItemsByRegionBehavior")]
        public SelectItemsByRegionBehavior SelectItemsByRegionBehavior { 
				get { return GetValue<SelectItemsByRegionBehavior>(MapControl.SelectItemsByRegionBehaviorProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.SelectItemsByRegionBehaviorProperty, value); }
		}
        /// <summary>
        /// Grouped under Layout, while the matching SearchPanelOptions sits under Presentation. The
        /// two members target separate dependency properties.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ShowSearchPanel")]
        public bool ShowSearchPanel { 
				get { return GetValue<bool>(MapControl.ShowSearchPanelProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ShowSearchPanelProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ToolTipEnabled")]
        public bool ToolTipEnabled { 
				get { return GetValue<bool>(MapControl.ToolTipEnabledProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ToolTipEnabledProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ToolTipTemplate")]
        public DataTemplate ToolTipTemplate { 
				get { return GetValue<DataTemplate>(MapControl.ToolTipTemplateProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ToolTipTemplateProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "UseSprings")]
        public bool UseSprings { 
				get { return GetValue<bool>(MapControl.UseSpringsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.UseSpringsProperty, value); }
		}
        /// <summary>
        /// ZoomLevel is a separate property from MinZoomLevel and MaxZoomLevel. Nothing here keeps
        /// it between them.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ZoomLevel")]
        [Category("Behavior")]
        public double ZoomLevel { 
				get { return GetValue<double>(MapControl.ZoomLevelProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ZoomLevelProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ZoomRegionTemplate")]
        [Category("Presentation")]
        public DataTemplate ZoomRegionTemplate { 
				get { return GetValue<DataTemplate>(MapControl.ZoomRegionTemplateProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ZoomRegionTemplateProperty, value); }
		}
        [Category("Behavior")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ZoomToRegionBehavior")]
        public ZoomToRegionBehavior ZoomToRegionBehavior { 
				get { return GetValue<ZoomToRegionBehavior>(MapControl.ZoomToRegionBehaviorProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ZoomToRegionBehaviorProperty, value); }
		}
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "ZoomTrackbarOptions")]
        [Category("Presentation")]
        public ZoomTrackbarOptions ZoomTrackbarOptions { 
				get { return GetValue<ZoomTrackbarOptions>(MapControl.ZoomTrackbarOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ZoomTrackbarOptionsProperty, value); }
		}
				/// <summary>
				/// The Actual* members wrap separate identifiers, such as
				/// ActualCoordinatesPanelOptionsProperty, not the ones behind
				/// CoordinatesPanelOptions and its siblings. A trigger on an Actual member
				/// therefore involves a different dependency property than its non-Actual
				/// counterpart. These four members also have no Category attribute.
				/// </summary>
				[DXTypedStyleDescriptionAttribute(typeof(MapControl), "ActualCoordinatesPanelOptions")]
		public CoordinatesPanelOptions ActualCoordinatesPanelOptions { 
				get { return GetValue<CoordinatesPanelOptions>(MapControl.ActualCoordinatesPanelOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ActualCoordinatesPanelOptionsProperty, value); }
		}
				[DXTypedStyleDescriptionAttribute(typeof(MapControl), "ActualScalePanelOptions")]
		public ScalePanelOptions ActualScalePanelOptions { 
				get { return GetValue<ScalePanelOptions>(MapControl.ActualScalePanelOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ActualScalePanelOptionsProperty, value); }
		}
				[DXTypedStyleDescriptionAttribute(typeof(MapControl), "ActualScrollButtonsOptions")]
		public ScrollButtonsOptions ActualScrollButtonsOptions { 
				get { return GetValue<ScrollButtonsOptions>(MapControl.ActualScrollButtonsOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ActualScrollButtonsOptionsProperty, value); }
		}
				[DXTypedStyleDescriptionAttribute(typeof(MapControl), "ActualZoomTrackbarOptions")]
		public ZoomTrackbarOptions ActualZoomTrackbarOptions { 
				get { return GetValue<ZoomTrackbarOptions>(MapControl.ActualZoomTrackbarOptionsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.ActualZoomTrackbarOptionsProperty, value); }
		}
        /// <summary>
        /// Layers and Legends are collection-typed. A trigger on them deals with a whole collection
        /// object held in the dependency property, not with individual items.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "Layers")]
        [Category("Data")]
        public LayerCollection Layers { 
				get { return GetValue<LayerCollection>(MapControl.LayersProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.LayersProperty, value); }
		}
        [Category("Appearance")]
        [DXTypedStyleDescriptionAttribute(typeof(MapControl), "Legends")]
        public LegendCollection Legends { 
				get { return GetValue<LegendCollection>(MapControl.LegendsProperty, typeof(MapControl)); } 
				set { SetValue(MapControl.LegendsProperty, value); }
		}
    }
}
