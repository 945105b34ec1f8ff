/*
 * Exposes MapControl's dependency properties as typed members of a style object, so a style for
 * the map can be filled in with checked property types. Each property comes as a pair built on one
 * MapControl dependency-property key. The plain member forwards to the inherited GetValue and
 * SetValue with a typed value. The _Source member forwards to GetSource_ and SetSource with a WPF
 * MarkupExtension, such as a binding or resource reference. The class declares no fields, so
 * whatever a style holds lives in the base ControlStyle.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.ComponentModel;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class MapControlStyle : System.Windows.Controls.TypedStyles.ControlStyle {
        /// <summary>
        /// Returns MapControl, the same type whose static dependency-property fields every accessor
        /// below reads; changing this return value would leave those keys still pointing at
        /// MapControl's properties.
        /// </summary>
        protected override Type GetTargetType() { return typeof(MapControl); }

		/// <summary>
		/// CategoryAttribute from System.ComponentModel groups the member in a designer property
		/// grid; each _Source twin repeats the same attributes, so both halves of a pair land in
		/// one category.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "CacheOptions"), CategoryAttribute("Behavior")]
		public CacheOptions CacheOptions {
			// Reads pass typeof(MapControl) along with the key, matching GetTargetType, whereas
			// the _Source getter below passes the key alone.
			get { return GetValue<CacheOptions>(MapControl.CacheOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.CacheOptionsProperty, value); }
		}
		/// <summary>
		/// The property name CacheOptions matches its type name, which C# allows; most pairs here
		/// follow the same pattern.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "CacheOptions"), CategoryAttribute("Behavior")]
		public MarkupExtension CacheOptions_Source {
			// Returns a MarkupExtension rather than a CacheOptions value, so XAML can point this
			// key at a binding or resource instead of a literal object.
			get { return GetSource_(MapControl.CacheOptionsProperty); }
			// SetSource receives the same CacheOptionsProperty key as SetValue above, and this
			// class passes value through without any null or type check.
			set { SetSource(MapControl.CacheOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "CenterPoint"), CategoryAttribute("Behavior")]
		public DevExpress.Map.CoordPoint CenterPoint {
			// CoordPoint is written with its full DevExpress.Map namespace because that namespace
			// is not among this file's using directives.
			get { return GetValue<DevExpress.Map.CoordPoint>(MapControl.CenterPointProperty, typeof(MapControl)); }
			set { SetValue(MapControl.CenterPointProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "CenterPoint"), CategoryAttribute("Behavior")]
		public MarkupExtension CenterPoint_Source {
			get { return GetSource_(MapControl.CenterPointProperty); }
			set { SetSource(MapControl.CenterPointProperty, value); }
		}
		/// <summary>
		/// Presentation is one of four categories used here, along with Behavior, Appearance and
		/// Layout; SelectionMode, ToolTipEnabled and ToolTipTemplate carry no category at all.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "CoordinatesPanelOptions"), CategoryAttribute("Presentation")]
		public CoordinatesPanelOptions CoordinatesPanelOptions {
			get { return GetValue<CoordinatesPanelOptions>(MapControl.CoordinatesPanelOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.CoordinatesPanelOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "CoordinatesPanelOptions"), CategoryAttribute("Presentation")]
		public MarkupExtension CoordinatesPanelOptions_Source {
			get { return GetSource_(MapControl.CoordinatesPanelOptionsProperty); }
			set { SetSource(MapControl.CoordinatesPanelOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "CoordinateSystem"), CategoryAttribute("Behavior")]
		public MapCoordinateSystem CoordinateSystem {
			get { return GetValue<MapCoordinateSystem>(MapControl.CoordinateSystemProperty, typeof(MapControl)); }
			set { SetValue(MapControl.CoordinateSystemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "CoordinateSystem"), CategoryAttribute("Behavior")]
		public MarkupExtension CoordinateSystem_Source {
			get { return GetSource_(MapControl.CoordinateSystemProperty); }
			set { SetSource(MapControl.CoordinateSystemProperty, value); }
		}
		/// <summary>
		/// EnableScrolling and EnableZooming sit on separate keys, so a style can set one flag and
		/// leave the other unset.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "EnableScrolling"), CategoryAttribute("Behavior")]
		public bool EnableScrolling {
			get { return GetValue<bool>(MapControl.EnableScrollingProperty, typeof(MapControl)); }
			set { SetValue(MapControl.EnableScrollingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "EnableScrolling"), CategoryAttribute("Behavior")]
		public MarkupExtension EnableScrolling_Source {
			get { return GetSource_(MapControl.EnableScrollingProperty); }
			set { SetSource(MapControl.EnableScrollingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "EnableZooming"), CategoryAttribute("Behavior")]
		public bool EnableZooming {
			get { return GetValue<bool>(MapControl.EnableZoomingProperty, typeof(MapControl)); }
			set { SetValue(MapControl.EnableZoomingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "EnableZooming"), CategoryAttribute("Behavior")]
		public MarkupExtension EnableZooming_Source {
			get { return GetSource_(MapControl.EnableZoomingProperty); }
			set { SetSource(MapControl.EnableZoomingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "InitialMapSize"), CategoryAttribute("Behavior")]
		public System.Windows.Size InitialMapSize {
			// Size is a struct, so the getter hands back a copy; assigning to Width on the result
			// does not compile, and a changed size must be built as a new Size and assigned whole.
			get { return GetValue<System.Windows.Size>(MapControl.InitialMapSizeProperty, typeof(MapControl)); }
			set { SetValue(MapControl.InitialMapSizeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "InitialMapSize"), CategoryAttribute("Behavior")]
		public MarkupExtension InitialMapSize_Source {
			get { return GetSource_(MapControl.InitialMapSizeProperty); }
			set { SetSource(MapControl.InitialMapSizeProperty, value); }
		}
		/// <summary>
		/// MaxZoomLevel, MinZoomLevel and ZoomLevel are three independent double keys; nothing in
		/// this class orders them, so for example MinZoomLevel 5 and MaxZoomLevel 3 pass through
		/// here unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "MaxZoomLevel"), CategoryAttribute("Behavior")]
		public double MaxZoomLevel {
			get { return GetValue<double>(MapControl.MaxZoomLevelProperty, typeof(MapControl)); }
			set { SetValue(MapControl.MaxZoomLevelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "MaxZoomLevel"), CategoryAttribute("Behavior")]
		public MarkupExtension MaxZoomLevel_Source {
			get { return GetSource_(MapControl.MaxZoomLevelProperty); }
			set { SetSource(MapControl.MaxZoomLevelProperty, value); }
		}
		/// <summary>
		/// MiniMap is the only pair under the Appearance category.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "MiniMap"), CategoryAttribute("Appearance")]
		public MiniMap MiniMap {
			get { return GetValue<MiniMap>(MapControl.MiniMapProperty, typeof(MapControl)); }
			set { SetValue(MapControl.MiniMapProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "MiniMap"), CategoryAttribute("Appearance")]
		public MarkupExtension MiniMap_Source {
			get { return GetSource_(MapControl.MiniMapProperty); }
			set { SetSource(MapControl.MiniMapProperty, value); }
		}
		/// <summary>
		/// The lower zoom bound is set independently of MaxZoomLevel above and ZoomLevel further
		/// down.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "MinZoomLevel"), CategoryAttribute("Behavior")]
		public double MinZoomLevel {
			get { return GetValue<double>(MapControl.MinZoomLevelProperty, typeof(MapControl)); }
			set { SetValue(MapControl.MinZoomLevelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "MinZoomLevel"), CategoryAttribute("Behavior")]
		public MarkupExtension MinZoomLevel_Source {
			get { return GetSource_(MapControl.MinZoomLevelProperty); }
			set { SetSource(MapControl.MinZoomLevelProperty, value); }
		}
		/// <summary>
		/// A plain double forwarded as is; this class applies no range or sign rule to the step.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "MouseWheelZoomingStep"), CategoryAttribute("Behavior")]
		public double MouseWheelZoomingStep {
			get { return GetValue<double>(MapControl.MouseWheelZoomingStepProperty, typeof(MapControl)); }
			set { SetValue(MapControl.MouseWheelZoomingStepProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "MouseWheelZoomingStep"), CategoryAttribute("Behavior")]
		public MarkupExtension MouseWheelZoomingStep_Source {
			get { return GetSource_(MapControl.MouseWheelZoomingStepProperty); }
			set { SetSource(MapControl.MouseWheelZoomingStepProperty, value); }
		}
		/// <summary>
		/// MapPrintOptions is the only type here whose name differs from its property name by a
		/// prefix, so the generic argument must be written out rather than matched by name.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "PrintOptions"), CategoryAttribute("Behavior")]
		public MapPrintOptions PrintOptions {
			get { return GetValue<MapPrintOptions>(MapControl.PrintOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.PrintOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "PrintOptions"), CategoryAttribute("Behavior")]
		public MarkupExtension PrintOptions_Source {
			get { return GetSource_(MapControl.PrintOptionsProperty); }
			set { SetSource(MapControl.PrintOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ScalePanelOptions"), CategoryAttribute("Presentation")]
		public ScalePanelOptions ScalePanelOptions {
			get { return GetValue<ScalePanelOptions>(MapControl.ScalePanelOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ScalePanelOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ScalePanelOptions"), CategoryAttribute("Presentation")]
		public MarkupExtension ScalePanelOptions_Source {
			get { return GetSource_(MapControl.ScalePanelOptionsProperty); }
			set { SetSource(MapControl.ScalePanelOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ScrollButtonsOptions"), CategoryAttribute("Presentation")]
		public ScrollButtonsOptions ScrollButtonsOptions {
			get { return GetValue<ScrollButtonsOptions>(MapControl.ScrollButtonsOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ScrollButtonsOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ScrollButtonsOptions"), CategoryAttribute("Presentation")]
		public MarkupExtension ScrollButtonsOptions_Source {
			get { return GetSource_(MapControl.ScrollButtonsOptionsProperty); }
			set { SetSource(MapControl.ScrollButtonsOptionsProperty, value); }
		}
		/// <summary>
		/// The options object and the ShowSearchPanel flag below use different keys, so a style can
		/// set panel options without also setting ShowSearchPanel.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "SearchPanelOptions"), CategoryAttribute("Presentation")]
		public MapSearchPanelOptions SearchPanelOptions {
			get { return GetValue<MapSearchPanelOptions>(MapControl.SearchPanelOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.SearchPanelOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "SearchPanelOptions"), CategoryAttribute("Presentation")]
		public MarkupExtension SearchPanelOptions_Source {
			get { return GetSource_(MapControl.SearchPanelOptionsProperty); }
			set { SetSource(MapControl.SearchPanelOptionsProperty, value); }
		}
		/// <summary>
		/// With no CategoryAttribute, a property grid lists this pair under its default category;
		/// ToolTipEnabled and ToolTipTemplate below are the same.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "SelectionMode")]
		public ElementSelectionMode SelectionMode {
			get { return GetValue<ElementSelectionMode>(MapControl.SelectionModeProperty, typeof(MapControl)); }
			set { SetValue(MapControl.SelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "SelectionMode")]
		public MarkupExtension SelectionMode_Source {
			get { return GetSource_(MapControl.SelectionModeProperty); }
			set { SetSource(MapControl.SelectionModeProperty, value); }
		}
		/// <summary>
		/// The behavior object is stored as a single value under one key; this class neither
		/// creates a default instance nor copies the one it is given.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "SelectItemsByRegionBehavior"), CategoryAttribute("Behavior")]
		public SelectItemsByRegionBehavior SelectItemsByRegionBehavior {
			get { return GetValue<SelectItemsByRegionBehavior>(MapControl.SelectItemsByRegionBehaviorProperty, typeof(MapControl)); }
			set { SetValue(MapControl.SelectItemsByRegionBehaviorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "SelectItemsByRegionBehavior"), CategoryAttribute("Behavior")]
		public MarkupExtension SelectItemsByRegionBehavior_Source {
			get { return GetSource_(MapControl.SelectItemsByRegionBehaviorProperty); }
			set { SetSource(MapControl.SelectItemsByRegionBehaviorProperty, value); }
		}
		/// <summary>
		/// ShowSearchPanel is the only pair under the Layout category.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ShowSearchPanel"), CategoryAttribute("Layout")]
		public bool ShowSearchPanel {
			get { return GetValue<bool>(MapControl.ShowSearchPanelProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ShowSearchPanelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ShowSearchPanel"), CategoryAttribute("Layout")]
		public MarkupExtension ShowSearchPanel_Source {
			get { return GetSource_(MapControl.ShowSearchPanelProperty); }
			set { SetSource(MapControl.ShowSearchPanelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ToolTipEnabled")]
		public bool ToolTipEnabled {
			get { return GetValue<bool>(MapControl.ToolTipEnabledProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ToolTipEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ToolTipEnabled")]
		public MarkupExtension ToolTipEnabled_Source {
			get { return GetSource_(MapControl.ToolTipEnabledProperty); }
			set { SetSource(MapControl.ToolTipEnabledProperty, value); }
		}
		/// <summary>
		/// Takes a WPF DataTemplate; the _Source twin lets a style supply the template through a
		/// StaticResource or DynamicResource reference instead of an inline template.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ToolTipTemplate")]
		public DataTemplate ToolTipTemplate {
			get { return GetValue<DataTemplate>(MapControl.ToolTipTemplateProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ToolTipTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ToolTipTemplate")]
		public MarkupExtension ToolTipTemplate_Source {
			get { return GetSource_(MapControl.ToolTipTemplateProperty); }
			set { SetSource(MapControl.ToolTipTemplateProperty, value); }
		}
		/// <summary>
		/// A plain bool forwarded to MapControl.UseSpringsProperty; no other member here touches
		/// that key.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "UseSprings"), CategoryAttribute("Behavior")]
		public bool UseSprings {
			get { return GetValue<bool>(MapControl.UseSpringsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.UseSpringsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "UseSprings"), CategoryAttribute("Behavior")]
		public MarkupExtension UseSprings_Source {
			get { return GetSource_(MapControl.UseSpringsProperty); }
			set { SetSource(MapControl.UseSpringsProperty, value); }
		}
		/// <summary>
		/// The current zoom level shares nothing with MinZoomLevel or MaxZoomLevel in this class
		/// beyond being another double key.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ZoomLevel"), CategoryAttribute("Behavior")]
		public double ZoomLevel {
			get { return GetValue<double>(MapControl.ZoomLevelProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ZoomLevelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ZoomLevel"), CategoryAttribute("Behavior")]
		public MarkupExtension ZoomLevel_Source {
			get { return GetSource_(MapControl.ZoomLevelProperty); }
			set { SetSource(MapControl.ZoomLevelProperty, value); }
		}
		/// <summary>
		/// The second DataTemplate pair, filed under Presentation, whereas ToolTipTemplate above
		/// has no category.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ZoomRegionTemplate"), CategoryAttribute("Presentation")]
		public DataTemplate ZoomRegionTemplate {
			get { return GetValue<DataTemplate>(MapControl.ZoomRegionTemplateProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ZoomRegionTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ZoomRegionTemplate"), CategoryAttribute("Presentation")]
		public MarkupExtension ZoomRegionTemplate_Source {
			get { return GetSource_(MapControl.ZoomRegionTemplateProperty); }
			set { SetSource(MapControl.ZoomRegionTemplateProperty, value); }
		}
		/// <summary>
		/// Like SelectItemsByRegionBehavior, the object is forwarded whole under its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ZoomToRegionBehavior"), CategoryAttribute("Behavior")]
		public ZoomToRegionBehavior ZoomToRegionBehavior {
			get { return GetValue<ZoomToRegionBehavior>(MapControl.ZoomToRegionBehaviorProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ZoomToRegionBehaviorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ZoomToRegionBehavior"), CategoryAttribute("Behavior")]
		public MarkupExtension ZoomToRegionBehavior_Source {
			get { return GetSource_(MapControl.ZoomToRegionBehaviorProperty); }
			set { SetSource(MapControl.ZoomToRegionBehaviorProperty, value); }
		}
		/// <summary>
		/// ZoomTrackbarOptions closes the list; a new MapControl property added here needs both a
		/// value member and a _Source member to keep the pairing.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapControl), "ZoomTrackbarOptions"), CategoryAttribute("Presentation")]
		public ZoomTrackbarOptions ZoomTrackbarOptions {
			get { return GetValue<ZoomTrackbarOptions>(MapControl.ZoomTrackbarOptionsProperty, typeof(MapControl)); }
			set { SetValue(MapControl.ZoomTrackbarOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapControl), "ZoomTrackbarOptions"), CategoryAttribute("Presentation")]
		public MarkupExtension ZoomTrackbarOptions_Source {
			get { return GetSource_(MapControl.ZoomTrackbarOptionsProperty); }
			// The last SetSource call; like every other one here it names the same key as its
			// value-side setter.
			set { SetSource(MapControl.ZoomTrackbarOptionsProperty, value); }
		}
	}
}
