/*
 * Provides strongly typed style classes for the chart Pane and for SimplePanel, plus a typed
 * trigger class for Pane. Each property is a thin wrapper that forwards to an inherited GetValue,
 * SetValue, GetSource_ or SetSource call and passes one Pane dependency property identifier.
 * PaneStyle pairs each value property with a _Source property of type MarkupExtension over the
 * same identifier, so a style can be given either a plain value or a markup extension for that
 * Pane property. PaneTriggerExtension exposes only the value side, but it covers twelve more Pane
 * properties than PaneStyle. The classes declare no fields, so any stored values live in whatever
 * the inherited methods keep.
 */
using System;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Exposes 15 Pane properties, each as a value property and a matching _Source property, which
	/// makes 30 members in all. Every pair uses the same Pane identifier in its getter and setter.
	/// When adding a Pane property here, keep the identifier, the name string in
	/// DXTypedStyleDescription and the generic argument of GetValue all pointing at the same Pane
	/// property, as every existing member does.
	/// </summary>
	public class PaneStyle : ChartElementStyle {
		/// <summary>
		/// Returns the Pane type and takes no input. The base ChartElementStyle can call this to
		/// learn which element this style targets. The getters below also pass typeof(Pane) on
		/// every read.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(Pane);
		}
		/// <summary>
		/// The value half of a pair. Its getter reads through the generic GetValue with
		/// Pane.AxisXScrollBarOptionsProperty and the Pane type, and its setter hands the same
		/// identifier to SetValue. The Navigation category groups it with the two EnableAxis
		/// navigation flags and the Y scroll bar options in a property grid.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisXScrollBarOptions"), Category("Navigation")]
		public ScrollBarOptions AxisXScrollBarOptions {
			get { return GetValue<ScrollBarOptions>(Pane.AxisXScrollBarOptionsProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisXScrollBarOptionsProperty, value); }
		}
		/// <summary>
		/// The markup-extension half of the AxisXScrollBarOptions pair. Because both halves share
		/// one identifier, a value set through one of them and a source set through the other
		/// address the same Pane property. How the base resolves that overlap depends on SetValue
		/// and SetSource.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisXScrollBarOptions"), Category("Navigation")]
		public MarkupExtension AxisXScrollBarOptions_Source {
			get { return GetSource_(Pane.AxisXScrollBarOptionsProperty); }
			set { SetSource(Pane.AxisXScrollBarOptionsProperty, value); }
		}
		/// <summary>
		/// Mirrors the X-axis pair for the Y axis and uses Pane.AxisYScrollBarOptionsProperty.
		/// Copy-pasted members like this one are where an identifier mismatch would be easy to
		/// miss.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisYScrollBarOptions"), Category("Navigation")]
		public ScrollBarOptions AxisYScrollBarOptions {
			get { return GetValue<ScrollBarOptions>(Pane.AxisYScrollBarOptionsProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisYScrollBarOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "AxisYScrollBarOptions"), Category("Navigation")]
		public MarkupExtension AxisYScrollBarOptions_Source {
			get { return GetSource_(Pane.AxisYScrollBarOptionsProperty); }
			set { SetSource(Pane.AxisYScrollBarOptionsProperty, value); }
		}
		/// <summary>
		/// Browsable(false) hides this entry from property grids, and EditorBrowsable(Never) hides
		/// it from code completion. The property stays public and still works when it is written in
		/// markup or code. The four crosshair members carry the same pair of attributes.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Brush CrosshairArgumentBrush {
			get { return GetValue<Brush>(Pane.CrosshairArgumentBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairArgumentBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension CrosshairArgumentBrush_Source {
			get { return GetSource_(Pane.CrosshairArgumentBrushProperty); }
			set { SetSource(Pane.CrosshairArgumentBrushProperty, value); }
		}
		/// <summary>
		/// Typed as the chart's LineStyle rather than a WPF brush or dash type. Whatever is
		/// assigned here must therefore be a LineStyle instance, or a markup extension through the
		/// _Source twin.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public LineStyle CrosshairArgumentLineStyle {
			get { return GetValue<LineStyle>(Pane.CrosshairArgumentLineStyleProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairArgumentLineStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension CrosshairArgumentLineStyle_Source {
			get { return GetSource_(Pane.CrosshairArgumentLineStyleProperty); }
			set { SetSource(Pane.CrosshairArgumentLineStyleProperty, value); }
		}
		/// <summary>
		/// The value-axis counterpart of CrosshairArgumentBrush. It follows the same hidden,
		/// pair-based pattern and uses Pane.CrosshairValueBrushProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Brush CrosshairValueBrush {
			get { return GetValue<Brush>(Pane.CrosshairValueBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairValueBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension CrosshairValueBrush_Source {
			get { return GetSource_(Pane.CrosshairValueBrushProperty); }
			set { SetSource(Pane.CrosshairValueBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public LineStyle CrosshairValueLineStyle {
			get { return GetValue<LineStyle>(Pane.CrosshairValueLineStyleProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairValueLineStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension CrosshairValueLineStyle_Source {
			get { return GetSource_(Pane.CrosshairValueLineStyleProperty); }
			set { SetSource(Pane.CrosshairValueLineStyleProperty, value); }
		}
		/// <summary>
		/// DomainBorderBrush and DomainBrush are the only two members in the Brushes category. They
		/// are visible in designers, unlike the crosshair brushes above.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "DomainBorderBrush"), Category("Brushes")]
		public Brush DomainBorderBrush {
			get { return GetValue<Brush>(Pane.DomainBorderBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.DomainBorderBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "DomainBorderBrush"), Category("Brushes")]
		public MarkupExtension DomainBorderBrush_Source {
			get { return GetSource_(Pane.DomainBorderBrushProperty); }
			set { SetSource(Pane.DomainBorderBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "DomainBrush"), Category("Brushes")]
		public Brush DomainBrush {
			get { return GetValue<Brush>(Pane.DomainBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.DomainBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "DomainBrush"), Category("Brushes")]
		public MarkupExtension DomainBrush_Source {
			get { return GetSource_(Pane.DomainBrushProperty); }
			set { SetSource(Pane.DomainBrushProperty, value); }
		}
		/// <summary>
		/// Declared as a nullable bool, so the style value can be true, false or null. Both the
		/// getter and the setter use bool?, which keeps a style from being forced to commit to
		/// either state.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisXNavigation"), Category("Navigation")]
		public bool? EnableAxisXNavigation {
			get { return GetValue<bool?>(Pane.EnableAxisXNavigationProperty, typeof(Pane)); }
			set { SetValue(Pane.EnableAxisXNavigationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisXNavigation"), Category("Navigation")]
		public MarkupExtension EnableAxisXNavigation_Source {
			get { return GetSource_(Pane.EnableAxisXNavigationProperty); }
			set { SetSource(Pane.EnableAxisXNavigationProperty, value); }
		}
		/// <summary>
		/// Same shape as EnableAxisXNavigation. It reads and writes
		/// Pane.EnableAxisYNavigationProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisYNavigation"), Category("Navigation")]
		public bool? EnableAxisYNavigation {
			get { return GetValue<bool?>(Pane.EnableAxisYNavigationProperty, typeof(Pane)); }
			set { SetValue(Pane.EnableAxisYNavigationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisYNavigation"), Category("Navigation")]
		public MarkupExtension EnableAxisYNavigation_Source {
			get { return GetSource_(Pane.EnableAxisYNavigationProperty); }
			set { SetSource(Pane.EnableAxisYNavigationProperty, value); }
		}
		/// <summary>
		/// The only double-valued member here and the only one in the Behavior category. The getter
		/// unwraps it as double, so GetValue must produce a double for this identifier. No range
		/// check happens at this layer, and any double passed to the setter goes straight to
		/// SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "MirrorHeight"), Category("Behavior")]
		public double MirrorHeight {
			get { return GetValue<double>(Pane.MirrorHeightProperty, typeof(Pane)); }
			set { SetValue(Pane.MirrorHeightProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "MirrorHeight"), Category("Behavior")]
		public MarkupExtension MirrorHeight_Source {
			get { return GetSource_(Pane.MirrorHeightProperty); }
			set { SetSource(Pane.MirrorHeightProperty, value); }
		}
		/// <summary>
		/// Typed as a mutable ObservableCollection of object. The trigger-only collection
		/// properties further down use ReadOnlyObservableCollection instead.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "PaneItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<object> PaneItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<object>>(Pane.PaneItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.PaneItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "PaneItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension PaneItems_Source {
			get { return GetSource_(Pane.PaneItemsProperty); }
			set { SetSource(Pane.PaneItemsProperty, value); }
		}
		/// <summary>
		/// This member and the two after it hold typed ObservableCollection instances of
		/// SeriesPointItem, SeriesLabelItem and StackedBarTotalLabelItem. They are hidden from
		/// designers like PaneItems.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "Pseudo3DPointItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<SeriesPointItem> Pseudo3DPointItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<SeriesPointItem>>(Pane.Pseudo3DPointItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.Pseudo3DPointItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "Pseudo3DPointItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension Pseudo3DPointItems_Source {
			get { return GetSource_(Pane.Pseudo3DPointItemsProperty); }
			set { SetSource(Pane.Pseudo3DPointItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "SeriesLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<SeriesLabelItem> SeriesLabelItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<SeriesLabelItem>>(Pane.SeriesLabelItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.SeriesLabelItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "SeriesLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension SeriesLabelItems_Source {
			get { return GetSource_(Pane.SeriesLabelItemsProperty); }
			set { SetSource(Pane.SeriesLabelItemsProperty, value); }
		}
		/// <summary>
		/// The last pair in PaneStyle. Everything from here to the end of the class follows the
		/// same identifier-forwarding pattern.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "TotalLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<StackedBarTotalLabelItem> TotalLabelItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<StackedBarTotalLabelItem>>(Pane.TotalLabelItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.TotalLabelItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "TotalLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension TotalLabelItems_Source {
			get { return GetSource_(Pane.TotalLabelItemsProperty); }
			set { SetSource(Pane.TotalLabelItemsProperty, value); }
		}
	}
	/// <summary>
	/// Offers the same 15 Pane value properties as PaneStyle, with the same attributes, plus 12
	/// Pane properties that PaneStyle lacks, for 27 in all. It has no _Source members, so only
	/// plain values can be supplied through this class. It declares no GetTargetType, and the
	/// typeof(Pane) argument in each getter is the only target information shown here.
	/// </summary>
	public class PaneTriggerExtension : ChartElementTriggerExtension {
		/// <summary>
		/// Identical in body to the PaneStyle member of the same name, so both classes address the
		/// same Pane identifier. A change to one class's member list usually needs the same change
		/// in the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisXScrollBarOptions"), Category("Navigation")]
		public ScrollBarOptions AxisXScrollBarOptions {
			get { return GetValue<ScrollBarOptions>(Pane.AxisXScrollBarOptionsProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisXScrollBarOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "AxisYScrollBarOptions"), Category("Navigation")]
		public ScrollBarOptions AxisYScrollBarOptions {
			get { return GetValue<ScrollBarOptions>(Pane.AxisYScrollBarOptionsProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisYScrollBarOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Brush CrosshairArgumentBrush {
			get { return GetValue<Brush>(Pane.CrosshairArgumentBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairArgumentBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairArgumentLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public LineStyle CrosshairArgumentLineStyle {
			get { return GetValue<LineStyle>(Pane.CrosshairArgumentLineStyleProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairArgumentLineStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueBrush"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public Brush CrosshairValueBrush {
			get { return GetValue<Brush>(Pane.CrosshairValueBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairValueBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "CrosshairValueLineStyle"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public LineStyle CrosshairValueLineStyle {
			get { return GetValue<LineStyle>(Pane.CrosshairValueLineStyleProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairValueLineStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "DomainBorderBrush"), Category("Brushes")]
		public Brush DomainBorderBrush {
			get { return GetValue<Brush>(Pane.DomainBorderBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.DomainBorderBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "DomainBrush"), Category("Brushes")]
		public Brush DomainBrush {
			get { return GetValue<Brush>(Pane.DomainBrushProperty, typeof(Pane)); }
			set { SetValue(Pane.DomainBrushProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisXNavigation"), Category("Navigation")]
		public bool? EnableAxisXNavigation {
			get { return GetValue<bool?>(Pane.EnableAxisXNavigationProperty, typeof(Pane)); }
			set { SetValue(Pane.EnableAxisXNavigationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "EnableAxisYNavigation"), Category("Navigation")]
		public bool? EnableAxisYNavigation {
			get { return GetValue<bool?>(Pane.EnableAxisYNavigationProperty, typeof(Pane)); }
			set { SetValue(Pane.EnableAxisYNavigationProperty, value); }
		}
		/// <summary>
		/// Typed as double here too. It matches PaneStyle.MirrorHeight so that a style and a
		/// trigger read the same property with the same type.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "MirrorHeight"), Category("Behavior")]
		public double MirrorHeight {
			get { return GetValue<double>(Pane.MirrorHeightProperty, typeof(Pane)); }
			set { SetValue(Pane.MirrorHeightProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "PaneItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<object> PaneItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<object>>(Pane.PaneItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.PaneItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "Pseudo3DPointItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<SeriesPointItem> Pseudo3DPointItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<SeriesPointItem>>(Pane.Pseudo3DPointItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.Pseudo3DPointItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "SeriesLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<SeriesLabelItem> SeriesLabelItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<SeriesLabelItem>>(Pane.SeriesLabelItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.SeriesLabelItemsProperty, value); }
		}
		/// <summary>
		/// The last member shared with PaneStyle. The members from here on exist only on the
		/// trigger class.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "TotalLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<StackedBarTotalLabelItem> TotalLabelItems {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<StackedBarTotalLabelItem>>(Pane.TotalLabelItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.TotalLabelItemsProperty, value); }
		}
		/// <summary>
		/// The first of the trigger-only members. Its type is a ReadOnlyObservableCollection of
		/// Annotation, so callers can observe the collection but cannot add to it or remove from
		/// it. A setter is still declared, and it replaces the collection reference through
		/// SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "Annotations"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<Annotation> Annotations {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<Annotation>>(Pane.AnnotationsProperty, typeof(Pane)); }
			set { SetValue(Pane.AnnotationsProperty, value); }
		}
		/// <summary>
		/// Holds a single ScrollBarItem, where AxisXScrollBarOptions holds the options object. The
		/// two properties use separate identifiers and do not read each other's values.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisXScrollBarItem"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ScrollBarItem AxisXScrollBarItem {
			get { return GetValue<ScrollBarItem>(Pane.AxisXScrollBarItemProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisXScrollBarItemProperty, value); }
		}
		/// <summary>
		/// The Y-axis counterpart of AxisXScrollBarItem, backed by Pane.AxisYScrollBarItemProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "AxisYScrollBarItem"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ScrollBarItem AxisYScrollBarItem {
			get { return GetValue<ScrollBarItem>(Pane.AxisYScrollBarItemProperty, typeof(Pane)); }
			set { SetValue(Pane.AxisYScrollBarItemProperty, value); }
		}
		/// <summary>
		/// Behind, in-front and title constant-line items are three separate identifiers. Each is
		/// exposed as its own read-only collection and is typed by the item kind it holds.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "ConstantLineBehindItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineItem> ConstantLineBehindItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineItem>>(Pane.ConstantLineBehindItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.ConstantLineBehindItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "ConstantLineInFrontItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineItem> ConstantLineInFrontItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineItem>>(Pane.ConstantLineInFrontItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.ConstantLineInFrontItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "ConstantLineTitleItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineTitleItem> ConstantLineTitleItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<ConstantLineTitleItem>>(Pane.ConstantLineTitleItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.ConstantLineTitleItemsProperty, value); }
		}
		/// <summary>
		/// Unlike its trigger-only neighbours, this is a mutable ObservableCollection of
		/// CrosshairLinePresentationData, not a read-only one.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "CrosshairLinesGeometry"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ObservableCollection<CrosshairLinePresentationData> CrosshairLinesGeometry {
			get { return GetValue<System.Collections.ObjectModel.ObservableCollection<CrosshairLinePresentationData>>(Pane.CrosshairLinesGeometryProperty, typeof(Pane)); }
			set { SetValue(Pane.CrosshairLinesGeometryProperty, value); }
		}
		/// <summary>
		/// IndicatorItems and IndicatorLabelItems are separate read-only collections. One holds
		/// IndicatorItem values and the other holds IndicatorLabelItem values.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "IndicatorItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<IndicatorItem> IndicatorItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<IndicatorItem>>(Pane.IndicatorItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.IndicatorItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Pane), "IndicatorLabelItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<IndicatorLabelItem> IndicatorLabelItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<IndicatorLabelItem>>(Pane.IndicatorLabelItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.IndicatorLabelItemsProperty, value); }
		}
		/// <summary>
		/// The only member typed with a collection class from the chart's Native namespace,
		/// PaneTargetLegendsCollection, rather than a System.Collections.ObjectModel type.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "Legends"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public DevExpress.Xpf.Charts.Native.PaneTargetLegendsCollection Legends {
			get { return GetValue<DevExpress.Xpf.Charts.Native.PaneTargetLegendsCollection>(Pane.LegendsProperty, typeof(Pane)); }
			set { SetValue(Pane.LegendsProperty, value); }
		}
		/// <summary>
		/// A read-only collection of SeriesItem. It is distinct from SeriesLabelItems above, which
		/// is a mutable collection of label items.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "SeriesItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<SeriesItem> SeriesItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<SeriesItem>>(Pane.SeriesItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.SeriesItemsProperty, value); }
		}
		/// <summary>
		/// The last member of the trigger class. It exposes strip items as a read-only collection
		/// under Pane.StripItemsProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(Pane), "StripItems"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public System.Collections.ObjectModel.ReadOnlyObservableCollection<StripItem> StripItems {
			get { return GetValue<System.Collections.ObjectModel.ReadOnlyObservableCollection<StripItem>>(Pane.StripItemsProperty, typeof(Pane)); }
			set { SetValue(Pane.StripItemsProperty, value); }
		}
	}
	/// <summary>
	/// Declares no properties of its own, so every member comes from the PanelStyle base it
	/// extends. Its only addition is the target type.
	/// </summary>
	public class SimplePanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
		/// <summary>
		/// Returns SimplePanel in place of whatever the base PanelStyle reports, so the inherited
		/// panel properties are described against SimplePanel.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(SimplePanel);
		}
	}
}
