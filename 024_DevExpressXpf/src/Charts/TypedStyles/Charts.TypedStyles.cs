/*
 * Exposes the dependency properties of the chart diagram types as ordinary CLR properties, so
 * diagram styles and triggers can be written in a strongly typed way. Each style class names the
 * control type it targets through GetTargetType. Each of its properties reads through GetValue
 * with the dependency property and its declaring type, and writes through SetValue. A matching
 * _Source property stores a MarkupExtension for the same dependency property through GetSource_
 * and SetSource. The trigger extension classes follow the same inheritance chain and use the same
 * value accessors, but have no _Source properties.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using DevExpress.Xpf.Charts;
	using DevExpress.Xpf.Charts.Designer;
	using DevExpress.Xpf.Charts.Native;
	using DevExpress.Xpf.Charts.Printing;
	using DevExpress.Xpf.Charts.TypedStyles.Native;
	using DevExpress.Xpf.Charts.UI;
	using DevExpress.Xpf.TypedStyles;
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Windows.Media;
	
	/// <summary>
	/// Base typed style for every diagram. It holds the properties declared on Diagram itself, and
	/// CircularDiagram2DStyle inherits them through Diagram2DStyle. Every accessor passes
	/// typeof(Diagram) as the owner, because these dependency properties are registered on Diagram
	/// even when a subclass style uses them.
	/// </summary>
	public class DiagramStyle : ChartElementStyle {
		/// <summary>
		/// Returns the control type this style applies to. Each subclass style overrides it with a
		/// narrower type, so a CircularDiagram2DStyle reports CircularDiagram2D and not Diagram.
		/// </summary>
		protected override Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.Diagram); }
		#region AddedByCodeDom
		/// <summary>
		/// Browsable(false) and EditorBrowsable(Never) hide this collection property from the
		/// property grid and from IntelliSense, but it stays usable from code and XAML. The
		/// description attribute's owner type and name string must match the dependency property
		/// used in the accessors.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram), "Annotations")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ObservableCollection<DevExpress.Xpf.Charts.Annotation> Annotations { get { return GetValue<ObservableCollection<Annotation>>(Diagram.AnnotationsProperty, typeof(Diagram)); } set { SetValue(Diagram.AnnotationsProperty, value); } }
		/// <summary>
		/// The _Source twin of Annotations uses the same AnnotationsProperty key, so a plain value
		/// and a markup-extension source both address one dependency property. If one key of the
		/// pair is changed, the other must change with it, or the two will target different
		/// properties.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(Diagram), "Annotations")]
		public MarkupExtension Annotations_Source { get { return GetSource_(Diagram.AnnotationsProperty); } set { SetSource(Diagram.AnnotationsProperty, value); } }
		/// <summary>
		/// A string value, read with GetValue&lt;string&gt;, that is grouped under the Data
		/// category. Its _Source twin below uses the same key, so it can supply the value through a
		/// markup extension such as a binding.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesDataMember")]
		public string SeriesDataMember { get { return GetValue<string>(Diagram.SeriesDataMemberProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesDataMemberProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesDataMember")]
		[Category("Data")]
		public MarkupExtension SeriesDataMember_Source { get { return GetSource_(Diagram.SeriesDataMemberProperty); } set { SetSource(Diagram.SeriesDataMemberProperty, value); } }
		/// <summary>
		/// Typed as the non-generic IEnumerable, so any enumerable collection can be assigned here.
		/// The style passes the value unchanged to SeriesItemsSourceProperty.
		/// </summary>
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemsSource")]
		public IEnumerable SeriesItemsSource { get { return GetValue<IEnumerable>(Diagram.SeriesItemsSourceProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemsSourceProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemsSource")]
		[Category("Elements")]
		public MarkupExtension SeriesItemsSource_Source { get { return GetSource_(Diagram.SeriesItemsSourceProperty); } set { SetSource(Diagram.SeriesItemsSourceProperty, value); } }
		/// <summary>
		/// SeriesItemTemplate and the SeriesItemTemplateSelector below are two separate dependency
		/// properties that the style can set independently. Nothing in this class chooses between
		/// them.
		/// </summary>
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplate")]
		public DataTemplate SeriesItemTemplate { get { return GetValue<DataTemplate>(Diagram.SeriesItemTemplateProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplate")]
		[Category("Elements")]
		public MarkupExtension SeriesItemTemplate_Source { get { return GetSource_(Diagram.SeriesItemTemplateProperty); } set { SetSource(Diagram.SeriesItemTemplateProperty, value); } }
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplateSelector")]
		public DataTemplateSelector SeriesItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Diagram.SeriesItemTemplateSelectorProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemTemplateSelectorProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplateSelector")]
		[Category("Elements")]
		public MarkupExtension SeriesItemTemplateSelector_Source { get { return GetSource_(Diagram.SeriesItemTemplateSelectorProperty); } set { SetSource(Diagram.SeriesItemTemplateSelectorProperty, value); } }
		/// <summary>
		/// Holds a Series instance as the template value. The style only stores it under
		/// SeriesTemplateProperty and does not copy or inspect it here.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesTemplate")]
		public Series SeriesTemplate { get { return GetValue<Series>(Diagram.SeriesTemplateProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesTemplate")]
		[Category("Data")]
		public MarkupExtension SeriesTemplate_Source { get { return GetSource_(Diagram.SeriesTemplateProperty); } set { SetSource(Diagram.SeriesTemplateProperty, value); } }
		#endregion
	}
	/// <summary>
	/// Trigger-side counterpart of DiagramStyle, with the same GetValue and SetValue accessor
	/// pattern. It has no _Source properties. It also declares some properties the style does not
	/// have: the crosshair label collections and Series.
	/// </summary>
	public class DiagramTriggerExtension : ChartElementTriggerExtension {
		#region AddedByCodeDom
		/// <summary>
		/// Same AnnotationsProperty key and owner type as in DiagramStyle, so a trigger condition
		/// or setter written against this property refers to the same dependency property that the
		/// style sets.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram), "Annotations")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ObservableCollection<DevExpress.Xpf.Charts.Annotation> Annotations { get { return GetValue<ObservableCollection<Annotation>>(Diagram.AnnotationsProperty, typeof(Diagram)); } set { SetValue(Diagram.AnnotationsProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesDataMember")]
		public string SeriesDataMember { get { return GetValue<string>(Diagram.SeriesDataMemberProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesDataMemberProperty, value); } }
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemsSource")]
		public IEnumerable SeriesItemsSource { get { return GetValue<IEnumerable>(Diagram.SeriesItemsSourceProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemsSourceProperty, value); } }
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplate")]
		[Category("Elements")]
		public DataTemplate SeriesItemTemplate { get { return GetValue<DataTemplate>(Diagram.SeriesItemTemplateProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemTemplateProperty, value); } }
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesItemTemplateSelector")]
		public DataTemplateSelector SeriesItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Diagram.SeriesItemTemplateSelectorProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesItemTemplateSelectorProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(Diagram), "SeriesTemplate")]
		public Series SeriesTemplate { get { return GetValue<Series>(Diagram.SeriesTemplateProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesTemplateProperty, value); } }
		/// <summary>
		/// This crosshair collection appears only on the trigger extension, not on DiagramStyle. It
		/// is hidden from designers in the same way as Annotations.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram), "CrosshairAxisLabelItems")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ObservableCollection<CrosshairAxisLabelItem> CrosshairAxisLabelItems { get { return GetValue<ObservableCollection<CrosshairAxisLabelItem>>(Diagram.CrosshairAxisLabelItemsProperty, typeof(Diagram)); } set { SetValue(Diagram.CrosshairAxisLabelItemsProperty, value); } }
		/// <summary>
		/// CrosshairSeriesLabelItems likewise has no counterpart in the style classes. It reads a
		/// typed ObservableCollection&lt;CrosshairSeriesLabelItem&gt; from the Diagram-owned
		/// property.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram), "CrosshairSeriesLabelItems")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ObservableCollection<CrosshairSeriesLabelItem> CrosshairSeriesLabelItems { get { return GetValue<ObservableCollection<CrosshairSeriesLabelItem>>(Diagram.CrosshairSeriesLabelItemsProperty, typeof(Diagram)); } set { SetValue(Diagram.CrosshairSeriesLabelItemsProperty, value); } }
		/// <summary>
		/// Series is typed as SeriesCollection and grouped under Elements. It exists only on the
		/// trigger extension. The style side reaches series through SeriesTemplate and
		/// SeriesItemsSource.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram), "Series")]
		[Category("Elements")]
		public SeriesCollection Series { get { return GetValue<SeriesCollection>(Diagram.SeriesProperty, typeof(Diagram)); } set { SetValue(Diagram.SeriesProperty, value); } }
		#endregion
	}
	/// <summary>
	/// Adds no properties of its own. It only narrows the target type to Diagram2D, and it inherits
	/// every Diagram property and _Source pair from DiagramStyle.
	/// </summary>
	public class Diagram2DStyle : DiagramStyle {
		protected override Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.Diagram2D); }
	}
	/// <summary>
	/// An empty subclass that keeps the trigger hierarchy parallel to the style hierarchy, so
	/// CircularDiagram2DTriggerExtension inherits the Diagram trigger properties through it.
	/// </summary>
	public class Diagram2DTriggerExtension : DiagramTriggerExtension {
	}
	/// <summary>
	/// Typed style for CircularDiagram2D. It adds that type's own dependency properties, each as a
	/// value and _Source pair. These accessors pass typeof(CircularDiagram2D) as the owner, while
	/// the inherited Diagram properties keep typeof(Diagram).
	/// </summary>
	public class CircularDiagram2DStyle : Diagram2DStyle {
		/// <summary>
		/// Overrides the Diagram2D target from the parent class, so this style reports the most
		/// derived chart type.
		/// </summary>
		protected override Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.CircularDiagram2D); }
		#region AddedByCodeDom
		/// <summary>
		/// A bool value, read as GetValue&lt;bool&gt;, that is grouped under Behavior. Its _Source
		/// twin on the next property lets a binding or other markup extension supply the flag.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AllowSeriesBitmapCaching")]
		public bool AllowSeriesBitmapCaching { get { return GetValue<bool>(CircularDiagram2D.AllowSeriesBitmapCachingProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.AllowSeriesBitmapCachingProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AllowSeriesBitmapCaching")]
		[Category("Behavior")]
		public MarkupExtension AllowSeriesBitmapCaching_Source { get { return GetSource_(CircularDiagram2D.AllowSeriesBitmapCachingProperty); } set { SetSource(CircularDiagram2D.AllowSeriesBitmapCachingProperty, value); } }
		/// <summary>
		/// AxisItems is typed as ObservableCollection&lt;object&gt;, so the style does not restrict
		/// element types. It is hidden from designers, but its _Source twin is still available from
		/// code.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AxisItems")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public ObservableCollection<object> AxisItems { get { return GetValue<ObservableCollection<object>>(CircularDiagram2D.AxisItemsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.AxisItemsProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AxisItems")]
		public MarkupExtension AxisItems_Source { get { return GetSource_(CircularDiagram2D.AxisItemsProperty); } set { SetSource(CircularDiagram2D.AxisItemsProperty, value); } }
		/// <summary>
		/// Brush properties, including DomainBrush below, are grouped under the Brushes category.
		/// The Brush instance is passed unchanged to SetValue.
		/// </summary>
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderBrush")]
		public Brush DomainBorderBrush { get { return GetValue<Brush>(CircularDiagram2D.DomainBorderBrushProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBorderBrushProperty, value); } }
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderBrush")]
		public MarkupExtension DomainBorderBrush_Source { get { return GetSource_(CircularDiagram2D.DomainBorderBrushProperty); } set { SetSource(CircularDiagram2D.DomainBorderBrushProperty, value); } }
		/// <summary>
		/// A geometry value that is hidden from designers, like DomainClipGeometry and Elements
		/// below. Each of these still has a _Source twin keyed to the same dependency property.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderGeometry")]
		public Geometry DomainBorderGeometry { get { return GetValue<Geometry>(CircularDiagram2D.DomainBorderGeometryProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBorderGeometryProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderGeometry")]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension DomainBorderGeometry_Source { get { return GetSource_(CircularDiagram2D.DomainBorderGeometryProperty); } set { SetSource(CircularDiagram2D.DomainBorderGeometryProperty, value); } }
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBrush")]
		public Brush DomainBrush { get { return GetValue<Brush>(CircularDiagram2D.DomainBrushProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBrushProperty, value); } }
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBrush")]
		public MarkupExtension DomainBrush_Source { get { return GetSource_(CircularDiagram2D.DomainBrushProperty); } set { SetSource(CircularDiagram2D.DomainBrushProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainClipGeometry")]
		public Geometry DomainClipGeometry { get { return GetValue<Geometry>(CircularDiagram2D.DomainClipGeometryProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainClipGeometryProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainClipGeometry")]
		public MarkupExtension DomainClipGeometry_Source { get { return GetSource_(CircularDiagram2D.DomainClipGeometryProperty); } set { SetSource(CircularDiagram2D.DomainClipGeometryProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "Elements")]
		public ObservableCollection<object> Elements { get { return GetValue<ObservableCollection<object>>(CircularDiagram2D.ElementsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.ElementsProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "Elements")]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension Elements_Source { get { return GetSource_(CircularDiagram2D.ElementsProperty); } set { SetSource(CircularDiagram2D.ElementsProperty, value); } }
		/// <summary>
		/// An int value under Behavior. The accessors pass it through without range checks, so any
		/// limits on the indent are enforced elsewhere, not in this class.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "LabelsResolveOverlappingMinIndent")]
		public int LabelsResolveOverlappingMinIndent { get { return GetValue<int>(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "LabelsResolveOverlappingMinIndent")]
		public MarkupExtension LabelsResolveOverlappingMinIndent_Source { get { return GetSource_(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty); } set { SetSource(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty, value); } }
		/// <summary>
		/// Typed with the CircularDiagramRotationDirection enum, so XAML can assign it by member
		/// name. ShapeStyle below follows the same enum pattern with CircularDiagramShapeStyle.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "RotationDirection")]
		public CircularDiagramRotationDirection RotationDirection { get { return GetValue<CircularDiagramRotationDirection>(CircularDiagram2D.RotationDirectionProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.RotationDirectionProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "RotationDirection")]
		public MarkupExtension RotationDirection_Source { get { return GetSource_(CircularDiagram2D.RotationDirectionProperty); } set { SetSource(CircularDiagram2D.RotationDirectionProperty, value); } }
		/// <summary>
		/// Like AxisItems, a designer-hidden observable collection, here typed to SeriesLabelItem,
		/// with a _Source twin on the same key.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "SeriesLabelItems")]
		public ObservableCollection<SeriesLabelItem> SeriesLabelItems { get { return GetValue<ObservableCollection<SeriesLabelItem>>(CircularDiagram2D.SeriesLabelItemsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.SeriesLabelItemsProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "SeriesLabelItems")]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension SeriesLabelItems_Source { get { return GetSource_(CircularDiagram2D.SeriesLabelItemsProperty); } set { SetSource(CircularDiagram2D.SeriesLabelItemsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "ShapeStyle")]
		public CircularDiagramShapeStyle ShapeStyle { get { return GetValue<CircularDiagramShapeStyle>(CircularDiagram2D.ShapeStyleProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.ShapeStyleProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "ShapeStyle")]
		public MarkupExtension ShapeStyle_Source { get { return GetSource_(CircularDiagram2D.ShapeStyleProperty); } set { SetSource(CircularDiagram2D.ShapeStyleProperty, value); } }
		/// <summary>
		/// A double value stored under StartAngleProperty without any conversion or normalisation
		/// in this class. StartAngle_Source lets the angle come from a markup extension instead.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "StartAngle")]
		public double StartAngle { get { return GetValue<double>(CircularDiagram2D.StartAngleProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.StartAngleProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "StartAngle")]
		public MarkupExtension StartAngle_Source { get { return GetSource_(CircularDiagram2D.StartAngleProperty); } set { SetSource(CircularDiagram2D.StartAngleProperty, value); } }
		#endregion
	}
	/// <summary>
	/// Trigger counterpart of CircularDiagram2DStyle, with the same CircularDiagram2D properties
	/// and keys but no _Source twins. It also inherits the Diagram trigger properties through
	/// Diagram2DTriggerExtension.
	/// </summary>
	public class CircularDiagram2DTriggerExtension : Diagram2DTriggerExtension {
		#region AddedByCodeDom
		/// <summary>
		/// Uses the same AllowSeriesBitmapCachingProperty key and CircularDiagram2D owner as the
		/// style. If the key or owner changes here, the matching style property must change too, so
		/// that triggers and styles keep addressing one property.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AllowSeriesBitmapCaching")]
		public bool AllowSeriesBitmapCaching { get { return GetValue<bool>(CircularDiagram2D.AllowSeriesBitmapCachingProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.AllowSeriesBitmapCachingProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "AxisItems")]
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ObservableCollection<object> AxisItems { get { return GetValue<ObservableCollection<object>>(CircularDiagram2D.AxisItemsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.AxisItemsProperty, value); } }
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderBrush")]
		public Brush DomainBorderBrush { get { return GetValue<Brush>(CircularDiagram2D.DomainBorderBrushProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBorderBrushProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBorderGeometry")]
		public Geometry DomainBorderGeometry { get { return GetValue<Geometry>(CircularDiagram2D.DomainBorderGeometryProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBorderGeometryProperty, value); } }
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainBrush")]
		public Brush DomainBrush { get { return GetValue<Brush>(CircularDiagram2D.DomainBrushProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainBrushProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "DomainClipGeometry")]
		public Geometry DomainClipGeometry { get { return GetValue<Geometry>(CircularDiagram2D.DomainClipGeometryProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.DomainClipGeometryProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "Elements")]
		public ObservableCollection<object> Elements { get { return GetValue<ObservableCollection<object>>(CircularDiagram2D.ElementsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.ElementsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "LabelsResolveOverlappingMinIndent")]
		public int LabelsResolveOverlappingMinIndent { get { return GetValue<int>(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.LabelsResolveOverlappingMinIndentProperty, value); } }
		/// <summary>
		/// Keeps the enum type identical to the style's RotationDirection, so a value written for
		/// one also fits the other.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "RotationDirection")]
		public CircularDiagramRotationDirection RotationDirection { get { return GetValue<CircularDiagramRotationDirection>(CircularDiagram2D.RotationDirectionProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.RotationDirectionProperty, value); } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "SeriesLabelItems")]
		public ObservableCollection<SeriesLabelItem> SeriesLabelItems { get { return GetValue<ObservableCollection<SeriesLabelItem>>(CircularDiagram2D.SeriesLabelItemsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.SeriesLabelItemsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "ShapeStyle")]
		public CircularDiagramShapeStyle ShapeStyle { get { return GetValue<CircularDiagramShapeStyle>(CircularDiagram2D.ShapeStyleProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.ShapeStyleProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "StartAngle")]
		public double StartAngle { get { return GetValue<double>(CircularDiagram2D.StartAngleProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.StartAngleProperty, value); } }
		/// <summary>
		/// SeriesItems is present only on the trigger extension. It is typed as
		/// ReadOnlyObservableCollection&lt;SeriesItem&gt;, but it still declares a setter that
		/// calls SetValue with SeriesItemsProperty.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(CircularDiagram2D), "SeriesItems")]
		public ReadOnlyObservableCollection<SeriesItem> SeriesItems { get { return GetValue<ReadOnlyObservableCollection<SeriesItem>>(CircularDiagram2D.SeriesItemsProperty, typeof(CircularDiagram2D)); } set { SetValue(CircularDiagram2D.SeriesItemsProperty, value); } }
		#endregion
	}
}
