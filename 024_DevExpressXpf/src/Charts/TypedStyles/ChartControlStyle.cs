/*
 * Maps ChartControl dependency properties and routed events onto a style object, so they can be
 * set through typed members. Each property comes as a pair. The plain member reads through
 * GetValue<T>(key, typeof(ChartControl)) and writes through base.SetValue, while its _Source twin
 * passes a MarkupExtension for the same key to SetSource and reads it back through GetSource_. The
 * events keep no delegates in this class: add and remove forward to base.AddHandler and
 * base.RemoveHandler with ChartControl's routed event identifiers. GetTargetType ties the style to
 * ChartControl.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using System.Windows.Controls;
	using System.Collections;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;
	using DevExpress.Xpf.Charts.Native;
	
	public class ChartControlStyle : DevExpress.Xpf.Charts.TypedStyles.ChartControlBaseStyle {
		
		/// <summary>
		/// Returns ChartControl, and every GetValue call below passes typeof(ChartControl) as the
		/// owner. If the target ever changes, those owner arguments have to change with it, or the
		/// getters would name a different owner than the style targets.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(ChartControl);
		}
		/// <summary>
		/// According to the Obsolete message on EnableAnimation further down, this property
		/// replaces it. The two still map to separate ChartControl dependency properties, so
		/// setting one does not set the other here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AnimationMode")]
		[Category("Animation")]
		public ChartAnimationMode AnimationMode {
			// The generic argument types the result as ChartAnimationMode, and the second argument
			// gives GetValue the owner type alongside the property key.
			get { return this.GetValue<ChartAnimationMode>(ChartControl.AnimationModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnimationModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnimationMode")]
		[Category("Animation")]
		public MarkupExtension AnimationMode_Source {
			// This _Source member targets the same AnimationModeProperty key as the typed member
			// above. A direct value and a markup extension therefore aim at one ChartControl
			// property, and how the two interact is left to SetValue and SetSource in the base
			// class.
			get { return this.GetSource_(ChartControl.AnimationModeProperty); }
			set { this.SetSource(ChartControl.AnimationModeProperty, value); }
		}
		/// <summary>
		/// The items source, the template and the template selector are three independent
		/// properties, each with its own pair of members. Nothing in this class links them or
		/// checks that they are used together.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemsSource")]
		[Category("Elements")]
		public IEnumerable AnnotationItemsSource {
			get { return this.GetValue<IEnumerable>(ChartControl.AnnotationItemsSourceProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemsSource")]
		[Category("Elements")]
		public MarkupExtension AnnotationItemsSource_Source {
			get { return this.GetSource_(ChartControl.AnnotationItemsSourceProperty); }
			set { this.SetSource(ChartControl.AnnotationItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplate")]
		[Category("Elements")]
		public DataTemplate AnnotationItemTemplate {
			get { return this.GetValue<DataTemplate>(ChartControl.AnnotationItemTemplateProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplate")]
		[Category("Elements")]
		public MarkupExtension AnnotationItemTemplate_Source {
			get { return this.GetSource_(ChartControl.AnnotationItemTemplateProperty); }
			set { this.SetSource(ChartControl.AnnotationItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplateSelector")]
		[Category("Elements")]
		public DataTemplateSelector AnnotationItemTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(ChartControl.AnnotationItemTemplateSelectorProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplateSelector")]
		[Category("Elements")]
		public MarkupExtension AnnotationItemTemplateSelector_Source {
			get { return this.GetSource_(ChartControl.AnnotationItemTemplateSelectorProperty); }
			set { this.SetSource(ChartControl.AnnotationItemTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// The setter passes the CrosshairOptions instance it is given straight to SetValue under
		/// CrosshairOptionsProperty. No options object is created or merged here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "CrosshairOptions")]
		[Category("Crosshair")]
		public CrosshairOptions CrosshairOptions {
			get { return this.GetValue<CrosshairOptions>(ChartControl.CrosshairOptionsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.CrosshairOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "CrosshairOptions")]
		[Category("Crosshair")]
		public MarkupExtension CrosshairOptions_Source {
			get { return this.GetSource_(ChartControl.CrosshairOptionsProperty); }
			set { this.SetSource(ChartControl.CrosshairOptionsProperty, value); }
		}
		/// <summary>
		/// DataSource is typed as object, so any value compiles and reaches SetValue. This class
		/// does no checking of whether the value can serve as chart data.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "DataSource")]
		[Category("Data")]
		public object DataSource {
			get { return this.GetValue<object>(ChartControl.DataSourceProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.DataSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "DataSource")]
		[Category("Data")]
		public MarkupExtension DataSource_Source {
			get { return this.GetSource_(ChartControl.DataSourceProperty); }
			set { this.SetSource(ChartControl.DataSourceProperty, value); }
		}
		/// <summary>
		/// Diagram is an element-typed property in the Elements category. Like the other members,
		/// it only forwards to DiagramProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "Diagram")]
		[Category("Elements")]
		public Diagram Diagram {
			get { return this.GetValue<Diagram>(ChartControl.DiagramProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.DiagramProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "Diagram")]
		[Category("Elements")]
		public MarkupExtension Diagram_Source {
			get { return this.GetSource_(ChartControl.DiagramProperty); }
			set { this.SetSource(ChartControl.DiagramProperty, value); }
		}
		/// <summary>
		/// The Obsolete flag is false, so code that uses this member compiles with a warning rather
		/// than an error. Browsable(false) and EditorBrowsable(Never) hide it from property grids
		/// and IntelliSense, yet it still reads and writes EnableAnimationProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "EnableAnimation")]
		[Obsolete("The ChartControl.EnableAnimation property is obsolete now. Use the ChartControl.AnimationMode property instead.", false)]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public Boolean EnableAnimation {
			get { return this.GetValue<Boolean>(ChartControl.EnableAnimationProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.EnableAnimationProperty, value); }
		}
		/// <summary>
		/// The _Source twin carries the same three attributes, so it is hidden and raises the same
		/// warning as the typed member.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "EnableAnimation")]
		[Obsolete("The ChartControl.EnableAnimation property is obsolete now. Use the ChartControl.AnimationMode property instead.", false)]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public MarkupExtension EnableAnimation_Source {
			get { return this.GetSource_(ChartControl.EnableAnimationProperty); }
			set { this.SetSource(ChartControl.EnableAnimationProperty, value); }
		}
		/// <summary>
		/// The indicators palette is kept apart from any series palette. Only
		/// IndicatorsPaletteProperty is touched here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "IndicatorsPalette")]
		[Category("Presentation")]
		public IndicatorsPalette IndicatorsPalette {
			get { return this.GetValue<IndicatorsPalette>(ChartControl.IndicatorsPaletteProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.IndicatorsPaletteProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "IndicatorsPalette")]
		[Category("Presentation")]
		public MarkupExtension IndicatorsPalette_Source {
			get { return this.GetSource_(ChartControl.IndicatorsPaletteProperty); }
			set { this.SetSource(ChartControl.IndicatorsPaletteProperty, value); }
		}
		/// <summary>
		/// Legend follows the same pair pattern: a typed Legend value, plus a Legend_Source
		/// extension on the same key.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "Legend")]
		[Category("Elements")]
		public Legend Legend {
			get { return this.GetValue<Legend>(ChartControl.LegendProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.LegendProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "Legend")]
		[Category("Elements")]
		public MarkupExtension Legend_Source {
			get { return this.GetSource_(ChartControl.LegendProperty); }
			set { this.SetSource(ChartControl.LegendProperty, value); }
		}
		/// <summary>
		/// The selection members carry no Category attribute, so property grids list them under the
		/// default category instead of a named group.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItem")]
		public object SelectedItem {
			get { return this.GetValue<object>(ChartControl.SelectedItemProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectedItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItem")]
		public MarkupExtension SelectedItem_Source {
			get { return this.GetSource_(ChartControl.SelectedItemProperty); }
			set { this.SetSource(ChartControl.SelectedItemProperty, value); }
		}
		/// <summary>
		/// SelectedItems uses the non-generic IList, so the type puts no limit on what the elements
		/// are.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItems")]
		public IList SelectedItems {
			get { return this.GetValue<IList>(ChartControl.SelectedItemsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectedItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItems")]
		public MarkupExtension SelectedItems_Source {
			get { return this.GetSource_(ChartControl.SelectedItemsProperty); }
			set { this.SetSource(ChartControl.SelectedItemsProperty, value); }
		}
		/// <summary>
		/// SelectionMode and SeriesSelectionMode use different enum types and map to two separate
		/// ChartControl properties; setting one leaves the other unchanged here.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "SelectionMode")]
		public ElementSelectionMode SelectionMode {
			get { return this.GetValue<ElementSelectionMode>(ChartControl.SelectionModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SelectionMode")]
		public MarkupExtension SelectionMode_Source {
			get { return this.GetSource_(ChartControl.SelectionModeProperty); }
			set { this.SetSource(ChartControl.SelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SeriesSelectionMode")]
		public SeriesSelectionMode SeriesSelectionMode {
			get { return this.GetValue<SeriesSelectionMode>(ChartControl.SeriesSelectionModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SeriesSelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SeriesSelectionMode")]
		public MarkupExtension SeriesSelectionMode_Source {
			get { return this.GetSource_(ChartControl.SeriesSelectionModeProperty); }
			set { this.SetSource(ChartControl.SeriesSelectionModeProperty, value); }
		}
		/// <summary>
		/// ToolTipController, ToolTipEnabled and ToolTipOptions are separate properties in the
		/// Behavior category. This class does not combine them.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipController")]
		[Category("Behavior")]
		public ChartToolTipController ToolTipController {
			get { return this.GetValue<ChartToolTipController>(ChartControl.ToolTipControllerProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipControllerProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipController")]
		[Category("Behavior")]
		public MarkupExtension ToolTipController_Source {
			get { return this.GetSource_(ChartControl.ToolTipControllerProperty); }
			set { this.SetSource(ChartControl.ToolTipControllerProperty, value); }
		}
		/// <summary>
		/// Nullable&lt;Boolean&gt; lets a style hold null for this property as well as true and
		/// false.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipEnabled")]
		[Category("Behavior")]
		public Nullable<Boolean> ToolTipEnabled {
			// The getter's generic argument is Nullable<Boolean> as well, so a stored null comes
			// back as null and not as false.
			get { return this.GetValue<Nullable<Boolean>>(ChartControl.ToolTipEnabledProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipEnabledProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipEnabled")]
		[Category("Behavior")]
		public MarkupExtension ToolTipEnabled_Source {
			get { return this.GetSource_(ChartControl.ToolTipEnabledProperty); }
			set { this.SetSource(ChartControl.ToolTipEnabledProperty, value); }
		}
		/// <summary>
		/// ToolTipItem is hidden from designers and IntelliSense in the same way as
		/// EnableAnimation, but it is not marked obsolete, so using it in code raises no warning.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipItem")]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public ToolTipItem ToolTipItem {
			get { return this.GetValue<ToolTipItem>(ChartControl.ToolTipItemProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipItem")]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public MarkupExtension ToolTipItem_Source {
			get { return this.GetSource_(ChartControl.ToolTipItemProperty); }
			set { this.SetSource(ChartControl.ToolTipItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipOptions")]
		[Category("Behavior")]
		public ToolTipOptions ToolTipOptions {
			get { return this.GetValue<ToolTipOptions>(ChartControl.ToolTipOptionsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipOptions")]
		[Category("Behavior")]
		public MarkupExtension ToolTipOptions_Source {
			get { return this.GetSource_(ChartControl.ToolTipOptionsProperty); }
			set { this.SetSource(ChartControl.ToolTipOptionsProperty, value); }
		}
		/// <summary>
		/// Each event uses custom add and remove accessors. A subscription goes to base.AddHandler
		/// with ChartControl's routed event identifier, and unsubscribing needs the same delegate
		/// passed to RemoveHandler to detach it.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AxisScaleChanged")]
		[Category("Behavior")]
		public event AxisScaleChangedEventHandler AxisScaleChanged { add { base.AddHandler(ChartControl.AxisScaleChangedEvent, value); } remove { base.RemoveHandler(ChartControl.AxisScaleChangedEvent, value); } }
		/// <summary>
		/// BoundDataChanged uses the general RoutedEventHandler, while the other events here use
		/// delegate types specific to their event.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "BoundDataChanged")]
		public event RoutedEventHandler BoundDataChanged { add { base.AddHandler(ChartControl.BoundDataChangedEvent, value); } remove { base.RemoveHandler(ChartControl.BoundDataChangedEvent, value); } }
		/// <summary>
		/// The three custom-draw events differ only in delegate type and routed event identifier;
		/// the forwarding is the same for each.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "CustomDrawCrosshair")]
		public event CustomDrawCrosshairEventHandler CustomDrawCrosshair { add { base.AddHandler(ChartControl.CustomDrawCrosshairEvent, value); } remove { base.RemoveHandler(ChartControl.CustomDrawCrosshairEvent, value); } }
		[DXTypedStyleDescription(typeof(ChartControl), "CustomDrawSeries")]
		public event CustomDrawSeriesEventHandler CustomDrawSeries { add { base.AddHandler(ChartControl.CustomDrawSeriesEvent, value); } remove { base.RemoveHandler(ChartControl.CustomDrawSeriesEvent, value); } }
		[DXTypedStyleDescription(typeof(ChartControl), "CustomDrawSeriesPoint")]
		public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint { add { base.AddHandler(ChartControl.CustomDrawSeriesPointEvent, value); } remove { base.RemoveHandler(ChartControl.CustomDrawSeriesPointEvent, value); } }
		/// <summary>
		/// QueryChartCursor forwards to QueryChartCursorEvent in the same way as the events above.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "QueryChartCursor")]
		public event QueryChartCursorEventHandler QueryChartCursor { add { base.AddHandler(ChartControl.QueryChartCursorEvent, value); } remove { base.RemoveHandler(ChartControl.QueryChartCursorEvent, value); } }
	}
}
