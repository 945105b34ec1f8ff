/*
 * Turns DiagramControl's properties and events into ordinary typed members of a style object, so a
 * style aimed at DiagramControl can be filled in with typed values and event handlers. Each plain
 * property reads through GetValue<T>, passing a DiagramControl property key and
 * typeof(DiagramControl), and writes through SetValue with that same key. Each *_Source twin uses
 * the same key but stores a MarkupExtension through SetSource and reads it back through
 * GetSource_. A DiagramControl property can therefore be given either a literal value or an
 * expression such as a binding. Events forward their add and remove accessors to AddHandler and
 * RemoveHandler with DiagramControl's event identifiers.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.TypedStyles;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;

	/// <summary>
	/// Declares no fields and keeps no state of its own. Every property goes through GetValue,
	/// SetValue, GetSource_ or SetSource, and every event goes through AddHandler or RemoveHandler,
	/// each time keyed by a static identifier from DiagramControl. To add a DiagramControl
	/// property, add both a typed member and a MarkupExtension twin that pass the same identifier.
	/// Give both the same DXTypedStyleDescription and browsing attributes, as the pairs below do.
	/// </summary>
	public class DiagramControlStyle : ControlStyle {
		/// <summary>
		/// Reports DiagramControl as the type this style targets. The same type is the second
		/// argument of every GetValue call and the first argument of every DXTypedStyleDescription.
		/// Retargeting the style therefore means changing all of these together with the property
		/// and event identifiers.
		/// </summary>
		protected override Type GetTargetType() { return typeof(DiagramControl); }
		/// <summary>
		/// ActiveTool and its twin carry Browsable(false), which keeps them out of designer
		/// property grids while leaving them usable from code and markup. As on every member here,
		/// the name string in DXTypedStyleDescription is the member's own name.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ActiveTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool ActiveTool {
			// Calls GetValue<T> with the DiagramTool type the property exposes, the
			// ActiveToolProperty key and typeof(DiagramControl). The getter keeps no copy of its
			// own, so every read goes back through that call.
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.ActiveToolProperty, typeof(DiagramControl)); }
			// Writes through SetValue with the same ActiveToolProperty key the getter reads. If
			// one key were changed without the other, the getter would no longer return what the
			// setter wrote.
			set { SetValue(DiagramControl.ActiveToolProperty, value); }
		}
		/// <summary>
		/// MarkupExtension twin of ActiveTool. It holds an expression such as a binding or a
		/// resource reference instead of a DiagramTool instance, so its type changes while its key
		/// stays ActiveToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ActiveTool")]
		[Browsable(false)]
		public MarkupExtension ActiveTool_Source {
			// Asks GetSource_ for the MarkupExtension registered against ActiveToolProperty. The
			// value getter and this getter call different methods but use one key.
			get { return GetSource_(DiagramControl.ActiveToolProperty); }
			// Hands the MarkupExtension object to SetSource without calling its ProvideValue. Any
			// evaluation of the expression therefore happens outside this class.
			set { SetSource(DiagramControl.ActiveToolProperty, value); }
		}
		/// <summary>
		/// Marked Obsolete with error set to false, so code that uses AllowDiagramProperties still
		/// compiles but gets a warning naming AllowPropertiesPanel. EditorBrowsable(Never) also
		/// hides it from code completion. It still writes through its own key,
		/// AllowDiagramPropertiesProperty, not AllowPropertiesPanelProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowDiagramProperties")]
		[Obsolete("Use the AllowPropertiesPanel property instead.", false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool AllowDiagramProperties {
			// Reads a bool through the obsolete property's own key. Anything written through
			// AllowPropertiesPanel goes through a different key and is not what this getter asks
			// for.
			get { return this.GetValue<bool>(DiagramControl.AllowDiagramPropertiesProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.AllowDiagramPropertiesProperty, value); }
		}
		/// <summary>
		/// The twin repeats all three attributes. A binding placed on AllowDiagramProperties_Source
		/// therefore draws the same obsolete warning and stays hidden in the same way.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowDiagramProperties")]
		[Obsolete("Use the AllowPropertiesPanel property instead.", false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public MarkupExtension AllowDiagramProperties_Source {
			get { return GetSource_(DiagramControl.AllowDiagramPropertiesProperty); }
			set { SetSource(DiagramControl.AllowDiagramPropertiesProperty, value); }
		}
		/// <summary>
		/// Has no Category or Browsable attribute, so designers list it under their default
		/// grouping. It reads and writes a bool through AllowEmptySelectionProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowEmptySelection")]
		public bool AllowEmptySelection {
			get { return this.GetValue<bool>(DiagramControl.AllowEmptySelectionProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.AllowEmptySelectionProperty, value); }
		}
		/// <summary>
		/// A binding set here and a literal set on AllowEmptySelection both target
		/// AllowEmptySelectionProperty, one through SetSource and one through SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowEmptySelection")]
		public MarkupExtension AllowEmptySelection_Source {
			get { return GetSource_(DiagramControl.AllowEmptySelectionProperty); }
			set { SetSource(DiagramControl.AllowEmptySelectionProperty, value); }
		}
		/// <summary>
		/// The replacement named in the obsolete message on AllowDiagramProperties. This one is
		/// visible and browsable, and it is keyed by AllowPropertiesPanelProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowPropertiesPanel")]
		public bool AllowPropertiesPanel {
			get { return this.GetValue<bool>(DiagramControl.AllowPropertiesPanelProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.AllowPropertiesPanelProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "AllowPropertiesPanel")]
		public MarkupExtension AllowPropertiesPanel_Source {
			get { return GetSource_(DiagramControl.AllowPropertiesPanelProperty); }
			set { SetSource(DiagramControl.AllowPropertiesPanelProperty, value); }
		}
		/// <summary>
		/// Category("Diagram Paint") groups BackgroundTemplate with the page and print background
		/// templates and selectors further down. The value is a WPF DataTemplate passed to SetValue
		/// unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BackgroundTemplate")]
		[Category("Diagram Paint")]
		public DataTemplate BackgroundTemplate {
			get { return this.GetValue<DataTemplate>(DiagramControl.BackgroundTemplateProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.BackgroundTemplateProperty, value); }
		}
		/// <summary>
		/// Lets the background template come from an expression, for example a StaticResource
		/// reference to a DataTemplate. It uses the same BackgroundTemplateProperty key as the
		/// typed member.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BackgroundTemplate")]
		[Category("Diagram Paint")]
		public MarkupExtension BackgroundTemplate_Source {
			get { return GetSource_(DiagramControl.BackgroundTemplateProperty); }
			set { SetSource(DiagramControl.BackgroundTemplateProperty, value); }
		}
		/// <summary>
		/// A single double, unlike FitToDrawingMargin, PageMargin and ScrollMargin, which are
		/// Thickness values, so only one number is kept. When set from XAML, text such as "20" is
		/// converted to 20.0 before this setter runs.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BringIntoViewMargin")]
		public double BringIntoViewMargin {
			get { return this.GetValue<double>(DiagramControl.BringIntoViewMarginProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.BringIntoViewMarginProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "BringIntoViewMargin")]
		public MarkupExtension BringIntoViewMargin_Source {
			get { return GetSource_(DiagramControl.BringIntoViewMarginProperty); }
			set { SetSource(DiagramControl.BringIntoViewMarginProperty, value); }
		}
		/// <summary>
		/// Category("Options") places CanvasSizeMode with ShowGrid, ShowPageBreaks and ShowRulers.
		/// Its type is an enum, so markup gives a member name that the XAML parser turns into the
		/// enum value before SetValue receives it.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CanvasSizeMode")]
		[Category("Options")]
		public DevExpress.Diagram.Core.CanvasSizeMode CanvasSizeMode {
			get { return this.GetValue<DevExpress.Diagram.Core.CanvasSizeMode>(DiagramControl.CanvasSizeModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.CanvasSizeModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "CanvasSizeMode")]
		[Category("Options")]
		public MarkupExtension CanvasSizeMode_Source {
			get { return GetSource_(DiagramControl.CanvasSizeModeProperty); }
			set { SetSource(DiagramControl.CanvasSizeModeProperty, value); }
		}
		/// <summary>
		/// First of three circular layout settings under Category("Layout"). Each uses its own key,
		/// so a style can set spacing, order and start angle independently of one another.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutNodesSpacing")]
		[Category("Layout")]
		public double CircularLayoutNodesSpacing {
			// Reads a double through CircularLayoutNodesSpacingProperty. A style that sets 40 here
			// passes 40.0 to SetValue under that key.
			get { return this.GetValue<double>(DiagramControl.CircularLayoutNodesSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.CircularLayoutNodesSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutNodesSpacing")]
		[Category("Layout")]
		public MarkupExtension CircularLayoutNodesSpacing_Source {
			get { return GetSource_(DiagramControl.CircularLayoutNodesSpacingProperty); }
			set { SetSource(DiagramControl.CircularLayoutNodesSpacingProperty, value); }
		}
		/// <summary>
		/// An enum from the Layout namespace, read and written through CircularLayoutOrderProperty
		/// in the same way as the other circular settings.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutOrder")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.CircularLayoutOrder CircularLayoutOrder {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.CircularLayoutOrder>(DiagramControl.CircularLayoutOrderProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.CircularLayoutOrderProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutOrder")]
		[Category("Layout")]
		public MarkupExtension CircularLayoutOrder_Source {
			get { return GetSource_(DiagramControl.CircularLayoutOrderProperty); }
			set { SetSource(DiagramControl.CircularLayoutOrderProperty, value); }
		}
		/// <summary>
		/// A plain double. These accessors do not check its range, so any value, including negative
		/// ones or values above 360, reaches SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutStartAngle")]
		[Category("Layout")]
		public double CircularLayoutStartAngle {
			get { return this.GetValue<double>(DiagramControl.CircularLayoutStartAngleProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.CircularLayoutStartAngleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "CircularLayoutStartAngle")]
		[Category("Layout")]
		public MarkupExtension CircularLayoutStartAngle_Source {
			get { return GetSource_(DiagramControl.CircularLayoutStartAngleProperty); }
			set { SetSource(DiagramControl.CircularLayoutStartAngleProperty, value); }
		}
		/// <summary>
		/// One of seven tool-valued members, along with ActiveTool, EllipseTool, HexagonTool,
		/// PanTool, RectangleTool and RightTriangleTool. All seven are typed DiagramTool and all
		/// carry Browsable(false).
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ConnectorTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool ConnectorTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.ConnectorToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ConnectorToolProperty, value); }
		}
		/// <summary>
		/// Markup twin for ConnectorTool. It is hidden from property grids like its typed partner,
		/// so neither one appears in a designer.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ConnectorTool")]
		[Browsable(false)]
		public MarkupExtension ConnectorTool_Source {
			get { return GetSource_(DiagramControl.ConnectorToolProperty); }
			set { SetSource(DiagramControl.ConnectorToolProperty, value); }
		}
		/// <summary>
		/// DiagramPageBackgroundTemplate and the selector after it go through separate keys, so a
		/// style may supply either one or both. How DiagramControl chooses between them is not
		/// decided in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DiagramPageBackgroundTemplate")]
		[Category("Diagram Paint")]
		public DataTemplate DiagramPageBackgroundTemplate {
			get { return this.GetValue<DataTemplate>(DiagramControl.DiagramPageBackgroundTemplateProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.DiagramPageBackgroundTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "DiagramPageBackgroundTemplate")]
		[Category("Diagram Paint")]
		public MarkupExtension DiagramPageBackgroundTemplate_Source {
			get { return GetSource_(DiagramControl.DiagramPageBackgroundTemplateProperty); }
			set { SetSource(DiagramControl.DiagramPageBackgroundTemplateProperty, value); }
		}
		/// <summary>
		/// A DataTemplateSelector chooses a template in code at run time, while
		/// DiagramPageBackgroundTemplate supplies one fixed template. Each reaches DiagramControl
		/// through its own property key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DiagramPageBackgroundTemplateSelector")]
		[Category("Diagram Paint")]
		public DataTemplateSelector DiagramPageBackgroundTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(DiagramControl.DiagramPageBackgroundTemplateSelectorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.DiagramPageBackgroundTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "DiagramPageBackgroundTemplateSelector")]
		[Category("Diagram Paint")]
		public MarkupExtension DiagramPageBackgroundTemplateSelector_Source {
			get { return GetSource_(DiagramControl.DiagramPageBackgroundTemplateSelectorProperty); }
			set { SetSource(DiagramControl.DiagramPageBackgroundTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// Typed object, so the getter calls GetValue&lt;object&gt; and the setter accepts any
		/// value at compile time. Browsable(false) hides it from property grids.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DocumentSource")]
		[Browsable(false)]
		public object DocumentSource {
			get { return this.GetValue<object>(DiagramControl.DocumentSourceProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.DocumentSourceProperty, value); }
		}
		/// <summary>
		/// Markup twin for DocumentSource, letting a binding supply the document object in place of
		/// a literal.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DocumentSource")]
		[Browsable(false)]
		public MarkupExtension DocumentSource_Source {
			get { return GetSource_(DiagramControl.DocumentSourceProperty); }
			set { SetSource(DiagramControl.DocumentSourceProperty, value); }
		}
		/// <summary>
		/// Follows the same hidden, DiagramTool-typed pattern as ConnectorTool, keyed by
		/// EllipseToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "EllipseTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool EllipseTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.EllipseToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.EllipseToolProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "EllipseTool")]
		[Browsable(false)]
		public MarkupExtension EllipseTool_Source {
			get { return GetSource_(DiagramControl.EllipseToolProperty); }
			set { SetSource(DiagramControl.EllipseToolProperty, value); }
		}
		/// <summary>
		/// A bool with no category, keyed by EnableProportionalResizingProperty. ResizingMode
		/// further down is a separate, enum-valued key, and neither setter touches the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "EnableProportionalResizing")]
		public bool EnableProportionalResizing {
			get { return this.GetValue<bool>(DiagramControl.EnableProportionalResizingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.EnableProportionalResizingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "EnableProportionalResizing")]
		public MarkupExtension EnableProportionalResizing_Source {
			get { return GetSource_(DiagramControl.EnableProportionalResizingProperty); }
			set { SetSource(DiagramControl.EnableProportionalResizingProperty, value); }
		}
		/// <summary>
		/// ExportDPI and ExportScale are the two members under Category("Export"), both doubles
		/// with their own keys. These accessors check neither one, so 0 or a negative number
		/// reaches SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ExportDPI")]
		[Category("Export")]
		public double ExportDPI {
			get { return this.GetValue<double>(DiagramControl.ExportDPIProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ExportDPIProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ExportDPI")]
		[Category("Export")]
		public MarkupExtension ExportDPI_Source {
			get { return GetSource_(DiagramControl.ExportDPIProperty); }
			set { SetSource(DiagramControl.ExportDPIProperty, value); }
		}
		/// <summary>
		/// Reads and writes a double through ExportScaleProperty. Text of "0.5" set from XAML
		/// arrives here as 0.5.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ExportScale")]
		[Category("Export")]
		public double ExportScale {
			get { return this.GetValue<double>(DiagramControl.ExportScaleProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ExportScaleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ExportScale")]
		[Category("Export")]
		public MarkupExtension ExportScale_Source {
			get { return GetSource_(DiagramControl.ExportScaleProperty); }
			set { SetSource(DiagramControl.ExportScaleProperty, value); }
		}
		/// <summary>
		/// A string that the setter passes to SetValue without inspection, whether it is null,
		/// empty or non-empty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "FileDialogFilter")]
		public string FileDialogFilter {
			get { return this.GetValue<string>(DiagramControl.FileDialogFilterProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.FileDialogFilterProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "FileDialogFilter")]
		public MarkupExtension FileDialogFilter_Source {
			get { return GetSource_(DiagramControl.FileDialogFilterProperty); }
			set { SetSource(DiagramControl.FileDialogFilterProperty, value); }
		}
		/// <summary>
		/// A Thickness. When set from XAML, "10,20" becomes Left 10, Top 20, Right 10, Bottom 20
		/// through WPF's Thickness conversion, and "5" becomes 5 on all four sides.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "FitToDrawingMargin")]
		public Thickness FitToDrawingMargin {
			get { return this.GetValue<Thickness>(DiagramControl.FitToDrawingMarginProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.FitToDrawingMarginProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "FitToDrawingMargin")]
		public MarkupExtension FitToDrawingMargin_Source {
			get { return GetSource_(DiagramControl.FitToDrawingMarginProperty); }
			set { SetSource(DiagramControl.FitToDrawingMarginProperty, value); }
		}
		/// <summary>
		/// GlueToConnectionPointDistance and GlueToItemDistance are separate double keys. Setting
		/// one leaves the other as it was in this style.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "GlueToConnectionPointDistance")]
		public double GlueToConnectionPointDistance {
			get { return this.GetValue<double>(DiagramControl.GlueToConnectionPointDistanceProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.GlueToConnectionPointDistanceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "GlueToConnectionPointDistance")]
		public MarkupExtension GlueToConnectionPointDistance_Source {
			get { return GetSource_(DiagramControl.GlueToConnectionPointDistanceProperty); }
			set { SetSource(DiagramControl.GlueToConnectionPointDistanceProperty, value); }
		}
		/// <summary>
		/// Keyed by GlueToItemDistanceProperty. Like the other distance values it has no category
		/// attribute.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "GlueToItemDistance")]
		public double GlueToItemDistance {
			get { return this.GetValue<double>(DiagramControl.GlueToItemDistanceProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.GlueToItemDistanceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "GlueToItemDistance")]
		public MarkupExtension GlueToItemDistance_Source {
			get { return GetSource_(DiagramControl.GlueToItemDistanceProperty); }
			set { SetSource(DiagramControl.GlueToItemDistanceProperty, value); }
		}
		/// <summary>
		/// A nullable Size, so the getter asks GetValue for Size? and its result can be null.
		/// LineJumpSize and PageSize ask for a plain Size instead. From XAML, "20,20" gives Width
		/// 20 and Height 20.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "GridSize")]
		public Size? GridSize {
			get { return this.GetValue<Size?>(DiagramControl.GridSizeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.GridSizeProperty, value); }
		}
		/// <summary>
		/// Markup twin for GridSize. An expression placed here can provide a Size or null for the
		/// same GridSizeProperty key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "GridSize")]
		public MarkupExtension GridSize_Source {
			get { return GetSource_(DiagramControl.GridSizeProperty); }
			set { SetSource(DiagramControl.GridSizeProperty, value); }
		}
		/// <summary>
		/// Another hidden DiagramTool member, keyed by HexagonToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "HexagonTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool HexagonTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.HexagonToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.HexagonToolProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "HexagonTool")]
		[Browsable(false)]
		public MarkupExtension HexagonTool_Source {
			get { return GetSource_(DiagramControl.HexagonToolProperty); }
			set { SetSource(DiagramControl.HexagonToolProperty, value); }
		}
		/// <summary>
		/// A bool under Category("Layout"), next to PageSize and PaperKind. This setter only calls
		/// SetValue with LandscapeProperty and never touches PageSize, so no width and height swap
		/// happens here.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "Landscape")]
		[Category("Layout")]
		public bool Landscape {
			get { return this.GetValue<bool>(DiagramControl.LandscapeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.LandscapeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "Landscape")]
		[Category("Layout")]
		public MarkupExtension Landscape_Source {
			get { return GetSource_(DiagramControl.LandscapeProperty); }
			set { SetSource(DiagramControl.LandscapeProperty, value); }
		}
		/// <summary>
		/// LineJumpPlacement, LineJumpSize and LineJumpStyle each have their own key and their own
		/// type: an enum, a Size and a LineJumpDescription, all under Category("Layout").
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpPlacement")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.LineJumpPlacement LineJumpPlacement {
			get { return this.GetValue<DevExpress.Diagram.Core.LineJumpPlacement>(DiagramControl.LineJumpPlacementProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.LineJumpPlacementProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpPlacement")]
		[Category("Layout")]
		public MarkupExtension LineJumpPlacement_Source {
			get { return GetSource_(DiagramControl.LineJumpPlacementProperty); }
			set { SetSource(DiagramControl.LineJumpPlacementProperty, value); }
		}
		/// <summary>
		/// A non-nullable Size, unlike GridSize. From XAML, "8,8" gives Width 8 and Height 8.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpSize")]
		[Category("Layout")]
		public Size LineJumpSize {
			get { return this.GetValue<Size>(DiagramControl.LineJumpSizeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.LineJumpSizeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpSize")]
		[Category("Layout")]
		public MarkupExtension LineJumpSize_Source {
			get { return GetSource_(DiagramControl.LineJumpSizeProperty); }
			set { SetSource(DiagramControl.LineJumpSizeProperty, value); }
		}
		/// <summary>
		/// The member is named LineJumpStyle but typed LineJumpDescription. The key is
		/// LineJumpStyleProperty, which matches the member name as every key in this class does.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpStyle")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.LineJumpDescription LineJumpStyle {
			get { return this.GetValue<DevExpress.Diagram.Core.LineJumpDescription>(DiagramControl.LineJumpStyleProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.LineJumpStyleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "LineJumpStyle")]
		[Category("Layout")]
		public MarkupExtension LineJumpStyle_Source {
			get { return GetSource_(DiagramControl.LineJumpStyleProperty); }
			set { SetSource(DiagramControl.LineJumpStyleProperty, value); }
		}
		/// <summary>
		/// MaxZoomFactor and MinZoomFactor are separate doubles, and neither accessor compares them
		/// with the other. A style can therefore hold a minimum of 4.0 with a maximum of 2.0
		/// without any error from this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MaxZoomFactor")]
		public double MaxZoomFactor {
			get { return this.GetValue<double>(DiagramControl.MaxZoomFactorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MaxZoomFactorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MaxZoomFactor")]
		public MarkupExtension MaxZoomFactor_Source {
			get { return GetSource_(DiagramControl.MaxZoomFactorProperty); }
			set { SetSource(DiagramControl.MaxZoomFactorProperty, value); }
		}
		/// <summary>
		/// Takes a MeasureUnit object and passes it through to SetValue unchanged, with no category
		/// attribute.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MeasureUnit")]
		public DevExpress.Diagram.Core.MeasureUnit MeasureUnit {
			get { return this.GetValue<DevExpress.Diagram.Core.MeasureUnit>(DiagramControl.MeasureUnitProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MeasureUnitProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MeasureUnit")]
		public MarkupExtension MeasureUnit_Source {
			get { return GetSource_(DiagramControl.MeasureUnitProperty); }
			set { SetSource(DiagramControl.MeasureUnitProperty, value); }
		}
		/// <summary>
		/// First of the MindMapTreeLayout settings. All of them sit under Category("Layout"), and
		/// each is stored through its own MindMapTreeLayout key, so none of them shares a value
		/// with the Tree or TipOver layouts.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.TreeConnectorsRouting MindMapTreeLayoutConnectorsRouting {
			// TreeConnectorsRouting is also the type of TipOverTreeLayoutConnectorsRouting and
			// TreeLayoutConnectorsRouting. Each of the three writes through its own key, so
			// setting one does not set the others here.
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.TreeConnectorsRouting>(DiagramControl.MindMapTreeLayoutConnectorsRoutingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutConnectorsRoutingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutConnectorsRouting_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutConnectorsRoutingProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutConnectorsRoutingProperty, value); }
		}
		/// <summary>
		/// Shares the Alignment type with the Sugiyama, TipOver and Tree alignments further down.
		/// Only the key tells them apart.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutHierarchyAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment MindMapTreeLayoutHierarchyAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.MindMapTreeLayoutHierarchyAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutHierarchyAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutHierarchyAlignment")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutHierarchyAlignment_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutHierarchyAlignmentProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutHierarchyAlignmentProperty, value); }
		}
		/// <summary>
		/// The spacing values in this group are doubles with no range check in the accessors. A
		/// style that sets 30 here passes 30.0 under MindMapTreeLayoutHierarchySpacingProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutHierarchySpacing")]
		[Category("Layout")]
		public double MindMapTreeLayoutHierarchySpacing {
			get { return this.GetValue<double>(DiagramControl.MindMapTreeLayoutHierarchySpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutHierarchySpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutHierarchySpacing")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutHierarchySpacing_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutHierarchySpacingProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutHierarchySpacingProperty, value); }
		}
		/// <summary>
		/// The node-level alignment of the mind map group, separate from the hierarchy and subtree
		/// alignments even though all three are typed Alignment.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutNodeAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment MindMapTreeLayoutNodeAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.MindMapTreeLayoutNodeAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutNodeAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutNodeAlignment")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutNodeAlignment_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutNodeAlignmentProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutNodeAlignmentProperty, value); }
		}
		/// <summary>
		/// Node spacing for the mind map layout, a double under its own key, independent of the
		/// hierarchy and root spacing values.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutNodeSpacing")]
		[Category("Layout")]
		public double MindMapTreeLayoutNodeSpacing {
			get { return this.GetValue<double>(DiagramControl.MindMapTreeLayoutNodeSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutNodeSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutNodeSpacing")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutNodeSpacing_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutNodeSpacingProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutNodeSpacingProperty, value); }
		}
		/// <summary>
		/// Uses WPF's System.Windows.Controls.Orientation, so markup supplies "Horizontal" or
		/// "Vertical".
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutOrientation")]
		[Category("Layout")]
		public Orientation MindMapTreeLayoutOrientation {
			get { return this.GetValue<Orientation>(DiagramControl.MindMapTreeLayoutOrientationProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutOrientationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutOrientation")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutOrientation_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutOrientationProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutOrientationProperty, value); }
		}
		/// <summary>
		/// The third spacing double in the mind map group, keyed by
		/// MindMapTreeLayoutRootSpacingProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutRootSpacing")]
		[Category("Layout")]
		public double MindMapTreeLayoutRootSpacing {
			get { return this.GetValue<double>(DiagramControl.MindMapTreeLayoutRootSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutRootSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutRootSpacing")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutRootSpacing_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutRootSpacingProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutRootSpacingProperty, value); }
		}
		/// <summary>
		/// SplitToConnectedComponentsMode is also the type of TipOverTreeLayoutSplitMode and
		/// TreeLayoutSplitMode. Each layout's split mode is stored under a separate key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSplitMode")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode MindMapTreeLayoutSplitMode {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode>(DiagramControl.MindMapTreeLayoutSplitModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutSplitModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSplitMode")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutSplitMode_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutSplitModeProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutSplitModeProperty, value); }
		}
		/// <summary>
		/// Subtree alignment, the last of the three Alignment-typed mind map settings.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment MindMapTreeLayoutSubTreeAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.MindMapTreeLayoutSubTreeAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutSubTreeAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeAlignment")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutSubTreeAlignment_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutSubTreeAlignmentProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutSubTreeAlignmentProperty, value); }
		}
		/// <summary>
		/// Uses SubTreeDefaultSplitMode, which is a different enum from the
		/// SplitToConnectedComponentsMode of MindMapTreeLayoutSplitMode. The two members look alike
		/// but take different values.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeDefaultSplitMode")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.SubTreeDefaultSplitMode MindMapTreeLayoutSubTreeDefaultSplitMode {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.SubTreeDefaultSplitMode>(DiagramControl.MindMapTreeLayoutSubTreeDefaultSplitModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutSubTreeDefaultSplitModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeDefaultSplitMode")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutSubTreeDefaultSplitMode_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutSubTreeDefaultSplitModeProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutSubTreeDefaultSplitModeProperty, value); }
		}
		/// <summary>
		/// Typed as the IMindMapSubTreeSelector interface, so any object implementing it can be
		/// passed to the setter. The getter asks GetValue for the interface type rather than a
		/// concrete class.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeSelector")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.IMindMapSubTreeSelector MindMapTreeLayoutSubTreeSelector {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.IMindMapSubTreeSelector>(DiagramControl.MindMapTreeLayoutSubTreeSelectorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MindMapTreeLayoutSubTreeSelectorProperty, value); }
		}
		/// <summary>
		/// Markup twin for the subtree selector, useful when the selector instance is a resource or
		/// comes from a binding.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MindMapTreeLayoutSubTreeSelector")]
		[Category("Layout")]
		public MarkupExtension MindMapTreeLayoutSubTreeSelector_Source {
			get { return GetSource_(DiagramControl.MindMapTreeLayoutSubTreeSelectorProperty); }
			set { SetSource(DiagramControl.MindMapTreeLayoutSubTreeSelectorProperty, value); }
		}
		/// <summary>
		/// A double with no category, keyed by MinDragDistanceProperty. No check here stops 0 or a
		/// negative value.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MinDragDistance")]
		public double MinDragDistance {
			get { return this.GetValue<double>(DiagramControl.MinDragDistanceProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MinDragDistanceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MinDragDistance")]
		public MarkupExtension MinDragDistance_Source {
			get { return GetSource_(DiagramControl.MinDragDistanceProperty); }
			set { SetSource(DiagramControl.MinDragDistanceProperty, value); }
		}
		/// <summary>
		/// The lower zoom bound, a separate key from MaxZoomFactor and from ZoomFactor.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "MinZoomFactor")]
		public double MinZoomFactor {
			get { return this.GetValue<double>(DiagramControl.MinZoomFactorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.MinZoomFactorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "MinZoomFactor")]
		public MarkupExtension MinZoomFactor_Source {
			get { return GetSource_(DiagramControl.MinZoomFactorProperty); }
			set { SetSource(DiagramControl.MinZoomFactorProperty, value); }
		}
		/// <summary>
		/// A Thickness. Four values such as "10,20,30,40" given in XAML become Left 10, Top 20,
		/// Right 30, Bottom 40.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PageMargin")]
		public Thickness PageMargin {
			get { return this.GetValue<Thickness>(DiagramControl.PageMarginProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PageMarginProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PageMargin")]
		public MarkupExtension PageMargin_Source {
			get { return GetSource_(DiagramControl.PageMarginProperty); }
			set { SetSource(DiagramControl.PageMarginProperty, value); }
		}
		/// <summary>
		/// PageSize and PaperKind are separate keys. Setting PaperKind through this style does not
		/// write PageSize, since each setter calls SetValue only with its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PageSize")]
		[Category("Layout")]
		public Size PageSize {
			get { return this.GetValue<Size>(DiagramControl.PageSizeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PageSizeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PageSize")]
		[Category("Layout")]
		public MarkupExtension PageSize_Source {
			get { return GetSource_(DiagramControl.PageSizeProperty); }
			set { SetSource(DiagramControl.PageSizeProperty, value); }
		}
		/// <summary>
		/// Another hidden DiagramTool member, keyed by PanToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PanTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool PanTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.PanToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PanToolProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PanTool")]
		[Browsable(false)]
		public MarkupExtension PanTool_Source {
			get { return GetSource_(DiagramControl.PanToolProperty); }
			set { SetSource(DiagramControl.PanToolProperty, value); }
		}
		/// <summary>
		/// Typed with System.Drawing.Printing.PaperKind, fully qualified because that namespace is
		/// not imported. Markup supplies a member name such as A4.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PaperKind")]
		[Category("Layout")]
		public System.Drawing.Printing.PaperKind PaperKind {
			get { return this.GetValue<System.Drawing.Printing.PaperKind>(DiagramControl.PaperKindProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PaperKindProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PaperKind")]
		[Category("Layout")]
		public MarkupExtension PaperKind_Source {
			get { return GetSource_(DiagramControl.PaperKindProperty); }
			set { SetSource(DiagramControl.PaperKindProperty, value); }
		}
		/// <summary>
		/// An enum with no category, keyed by PointerToolDragModeProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PointerToolDragMode")]
		public DevExpress.Diagram.Core.PointerToolDragMode PointerToolDragMode {
			get { return this.GetValue<DevExpress.Diagram.Core.PointerToolDragMode>(DiagramControl.PointerToolDragModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PointerToolDragModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PointerToolDragMode")]
		public MarkupExtension PointerToolDragMode_Source {
			get { return GetSource_(DiagramControl.PointerToolDragModeProperty); }
			set { SetSource(DiagramControl.PointerToolDragModeProperty, value); }
		}
		/// <summary>
		/// PrintPageBackgroundTemplate and its selector form a second template-and-selector pair
		/// under Category("Diagram Paint"). Their keys are separate from the DiagramPage pair's, so
		/// the two pairs can hold different templates in one style.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PrintPageBackgroundTemplate")]
		[Category("Diagram Paint")]
		public DataTemplate PrintPageBackgroundTemplate {
			get { return this.GetValue<DataTemplate>(DiagramControl.PrintPageBackgroundTemplateProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PrintPageBackgroundTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PrintPageBackgroundTemplate")]
		[Category("Diagram Paint")]
		public MarkupExtension PrintPageBackgroundTemplate_Source {
			get { return GetSource_(DiagramControl.PrintPageBackgroundTemplateProperty); }
			set { SetSource(DiagramControl.PrintPageBackgroundTemplateProperty, value); }
		}
		/// <summary>
		/// Selector partner of PrintPageBackgroundTemplate, passed to SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PrintPageBackgroundTemplateSelector")]
		[Category("Diagram Paint")]
		public DataTemplateSelector PrintPageBackgroundTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(DiagramControl.PrintPageBackgroundTemplateSelectorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PrintPageBackgroundTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PrintPageBackgroundTemplateSelector")]
		[Category("Diagram Paint")]
		public MarkupExtension PrintPageBackgroundTemplateSelector_Source {
			get { return GetSource_(DiagramControl.PrintPageBackgroundTemplateSelectorProperty); }
			set { SetSource(DiagramControl.PrintPageBackgroundTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// An enum keyed by PropertiesPanelVisibilityProperty. It is a separate key from
		/// AllowPropertiesPanel, and this class does not connect the two.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "PropertiesPanelVisibility")]
		public DevExpress.Diagram.Core.PropertiesPanelVisibility PropertiesPanelVisibility {
			get { return this.GetValue<DevExpress.Diagram.Core.PropertiesPanelVisibility>(DiagramControl.PropertiesPanelVisibilityProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.PropertiesPanelVisibilityProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "PropertiesPanelVisibility")]
		public MarkupExtension PropertiesPanelVisibility_Source {
			get { return GetSource_(DiagramControl.PropertiesPanelVisibilityProperty); }
			set { SetSource(DiagramControl.PropertiesPanelVisibilityProperty, value); }
		}
		/// <summary>
		/// Another hidden DiagramTool member, keyed by RectangleToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "RectangleTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool RectangleTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.RectangleToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.RectangleToolProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "RectangleTool")]
		[Browsable(false)]
		public MarkupExtension RectangleTool_Source {
			get { return GetSource_(DiagramControl.RectangleToolProperty); }
			set { SetSource(DiagramControl.RectangleToolProperty, value); }
		}
		/// <summary>
		/// The enum-valued companion to EnableProportionalResizing, kept under its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ResizingMode")]
		public DevExpress.Diagram.Core.ResizingMode ResizingMode {
			get { return this.GetValue<DevExpress.Diagram.Core.ResizingMode>(DiagramControl.ResizingModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ResizingModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ResizingMode")]
		public MarkupExtension ResizingMode_Source {
			get { return GetSource_(DiagramControl.ResizingModeProperty); }
			set { SetSource(DiagramControl.ResizingModeProperty, value); }
		}
		/// <summary>
		/// The last of the hidden DiagramTool members, keyed by RightTriangleToolProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "RightTriangleTool")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramTool RightTriangleTool {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTool>(DiagramControl.RightTriangleToolProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.RightTriangleToolProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "RightTriangleTool")]
		[Browsable(false)]
		public MarkupExtension RightTriangleTool_Source {
			get { return GetSource_(DiagramControl.RightTriangleToolProperty); }
			set { SetSource(DiagramControl.RightTriangleToolProperty, value); }
		}
		/// <summary>
		/// The third Thickness-typed margin in this class, after FitToDrawingMargin and PageMargin,
		/// each under its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ScrollMargin")]
		public Thickness ScrollMargin {
			get { return this.GetValue<Thickness>(DiagramControl.ScrollMarginProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ScrollMarginProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ScrollMargin")]
		public MarkupExtension ScrollMargin_Source {
			get { return GetSource_(DiagramControl.ScrollMarginProperty); }
			set { SetSource(DiagramControl.ScrollMarginProperty, value); }
		}
		/// <summary>
		/// The only property here that carries Category("Behavior"). Several events further down
		/// share that category.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ScrollMode")]
		[Category("Behavior")]
		public DevExpress.Diagram.Core.DiagramScrollMode ScrollMode {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramScrollMode>(DiagramControl.ScrollModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ScrollModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ScrollMode")]
		[Category("Behavior")]
		public MarkupExtension ScrollMode_Source {
			get { return GetSource_(DiagramControl.ScrollModeProperty); }
			set { SetSource(DiagramControl.ScrollModeProperty, value); }
		}
		/// <summary>
		/// SelectedStencils is a StencilCollection, while Stencils further down is a
		/// DiagramStencilCollection, so there are two types and two keys. The setter passes the
		/// collection object it is given to SetValue, and nothing here creates or copies a
		/// collection.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SelectedStencils")]
		public DevExpress.Diagram.Core.StencilCollection SelectedStencils {
			get { return this.GetValue<DevExpress.Diagram.Core.StencilCollection>(DiagramControl.SelectedStencilsProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SelectedStencilsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SelectedStencils")]
		public MarkupExtension SelectedStencils_Source {
			get { return GetSource_(DiagramControl.SelectedStencilsProperty); }
			set { SetSource(DiagramControl.SelectedStencilsProperty, value); }
		}
		/// <summary>
		/// A bool with no category, keyed by SelectPartiallyCoveredItemsProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SelectPartiallyCoveredItems")]
		public bool SelectPartiallyCoveredItems {
			get { return this.GetValue<bool>(DiagramControl.SelectPartiallyCoveredItemsProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SelectPartiallyCoveredItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SelectPartiallyCoveredItems")]
		public MarkupExtension SelectPartiallyCoveredItems_Source {
			get { return GetSource_(DiagramControl.SelectPartiallyCoveredItemsProperty); }
			set { SetSource(DiagramControl.SelectPartiallyCoveredItemsProperty, value); }
		}
		/// <summary>
		/// ShowGrid and SnapToGrid are separate bools. Showing the grid through this style does not
		/// turn on snapping, and snapping does not turn on showing.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowGrid")]
		[Category("Options")]
		public bool ShowGrid {
			get { return this.GetValue<bool>(DiagramControl.ShowGridProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ShowGridProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowGrid")]
		[Category("Options")]
		public MarkupExtension ShowGrid_Source {
			get { return GetSource_(DiagramControl.ShowGridProperty); }
			set { SetSource(DiagramControl.ShowGridProperty, value); }
		}
		/// <summary>
		/// One of the Category("Options") bools, keyed by ShowPageBreaksProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowPageBreaks")]
		[Category("Options")]
		public bool ShowPageBreaks {
			get { return this.GetValue<bool>(DiagramControl.ShowPageBreaksProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ShowPageBreaksProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowPageBreaks")]
		[Category("Options")]
		public MarkupExtension ShowPageBreaks_Source {
			get { return GetSource_(DiagramControl.ShowPageBreaksProperty); }
			set { SetSource(DiagramControl.ShowPageBreaksProperty, value); }
		}
		/// <summary>
		/// Unlike ShowGrid, ShowPageBreaks and ShowRulers, this bool carries no Category attribute.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowQuickShapes")]
		public bool ShowQuickShapes {
			get { return this.GetValue<bool>(DiagramControl.ShowQuickShapesProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ShowQuickShapesProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowQuickShapes")]
		public MarkupExtension ShowQuickShapes_Source {
			get { return GetSource_(DiagramControl.ShowQuickShapesProperty); }
			set { SetSource(DiagramControl.ShowQuickShapesProperty, value); }
		}
		/// <summary>
		/// The last of the Options bools, keyed by ShowRulersProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowRulers")]
		[Category("Options")]
		public bool ShowRulers {
			get { return this.GetValue<bool>(DiagramControl.ShowRulersProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ShowRulersProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowRulers")]
		[Category("Options")]
		public MarkupExtension ShowRulers_Source {
			get { return GetSource_(DiagramControl.ShowRulersProperty); }
			set { SetSource(DiagramControl.ShowRulersProperty, value); }
		}
		/// <summary>
		/// Hidden by both EditorBrowsable(Never) and Browsable(false), but not marked Obsolete, so
		/// using it produces no compiler warning.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowSelectionRectangle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ShowSelectionRectangle {
			get { return this.GetValue<bool>(DiagramControl.ShowSelectionRectangleProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ShowSelectionRectangleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowSelectionRectangle")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public MarkupExtension ShowSelectionRectangle_Source {
			get { return GetSource_(DiagramControl.ShowSelectionRectangleProperty); }
			set { SetSource(DiagramControl.ShowSelectionRectangleProperty, value); }
		}
		/// <summary>
		/// Snaps against GridSize's key in no way: the two are independent entries, a bool here and
		/// a nullable Size there.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToGrid")]
		public bool SnapToGrid {
			get { return this.GetValue<bool>(DiagramControl.SnapToGridProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SnapToGridProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToGrid")]
		public MarkupExtension SnapToGrid_Source {
			get { return GetSource_(DiagramControl.SnapToGridProperty); }
			set { SetSource(DiagramControl.SnapToGridProperty, value); }
		}
		/// <summary>
		/// SnapToItems and SnapToItemsDistance are separate keys. Setting a distance does not
		/// enable snapping here.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToItems")]
		public bool SnapToItems {
			get { return this.GetValue<bool>(DiagramControl.SnapToItemsProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SnapToItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToItems")]
		public MarkupExtension SnapToItems_Source {
			get { return GetSource_(DiagramControl.SnapToItemsProperty); }
			set { SetSource(DiagramControl.SnapToItemsProperty, value); }
		}
		/// <summary>
		/// A double keyed by SnapToItemsDistanceProperty, with no range check in the accessors.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToItemsDistance")]
		public double SnapToItemsDistance {
			get { return this.GetValue<double>(DiagramControl.SnapToItemsDistanceProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SnapToItemsDistanceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SnapToItemsDistance")]
		public MarkupExtension SnapToItemsDistance_Source {
			get { return GetSource_(DiagramControl.SnapToItemsDistanceProperty); }
			set { SetSource(DiagramControl.SnapToItemsDistanceProperty, value); }
		}
		/// <summary>
		/// A DiagramStencilCollection hidden by Browsable(false). SelectedStencils, shown to
		/// designers, uses a different key and type.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "Stencils")]
		[Browsable(false)]
		public DevExpress.Diagram.Core.DiagramStencilCollection Stencils {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramStencilCollection>(DiagramControl.StencilsProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.StencilsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "Stencils")]
		[Browsable(false)]
		public MarkupExtension Stencils_Source {
			get { return GetSource_(DiagramControl.StencilsProperty); }
			set { SetSource(DiagramControl.StencilsProperty, value); }
		}
		/// <summary>
		/// First of the Sugiyama layout settings under Category("Layout"). Its alignment is typed
		/// Alignment, like the mind map and tree alignments.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutColumnsAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment SugiyamaLayoutColumnsAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.SugiyamaLayoutColumnsAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutColumnsAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutColumnsAlignment")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutColumnsAlignment_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutColumnsAlignmentProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutColumnsAlignmentProperty, value); }
		}
		/// <summary>
		/// Column spacing for the Sugiyama layout, a double under its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutColumnSpacing")]
		[Category("Layout")]
		public double SugiyamaLayoutColumnSpacing {
			get { return this.GetValue<double>(DiagramControl.SugiyamaLayoutColumnSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutColumnSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutColumnSpacing")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutColumnSpacing_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutColumnSpacingProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutColumnSpacingProperty, value); }
		}
		/// <summary>
		/// Uses SugiyamaConnectorsRouting, which is a different enum from the TreeConnectorsRouting
		/// used by the three tree-style layouts.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutConnectorsRouting")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.SugiyamaConnectorsRouting SugiyamaLayoutConnectorsRouting {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.SugiyamaConnectorsRouting>(DiagramControl.SugiyamaLayoutConnectorsRoutingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutConnectorsRoutingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutConnectorsRouting")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutConnectorsRouting_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutConnectorsRoutingProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutConnectorsRoutingProperty, value); }
		}
		/// <summary>
		/// LayoutDirection is also the type of TreeLayoutDirection, but the two use separate keys.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutDirection")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.LayoutDirection SugiyamaLayoutDirection {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.LayoutDirection>(DiagramControl.SugiyamaLayoutDirectionProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutDirectionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutDirection")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutDirection_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutDirectionProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutDirectionProperty, value); }
		}
		/// <summary>
		/// Layer alignment, the second Alignment-typed Sugiyama setting.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutLayersAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment SugiyamaLayoutLayersAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.SugiyamaLayoutLayersAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutLayersAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutLayersAlignment")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutLayersAlignment_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutLayersAlignmentProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutLayersAlignmentProperty, value); }
		}
		/// <summary>
		/// Layer spacing, a double keyed by SugiyamaLayoutLayerSpacingProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutLayerSpacing")]
		[Category("Layout")]
		public double SugiyamaLayoutLayerSpacing {
			get { return this.GetValue<double>(DiagramControl.SugiyamaLayoutLayerSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.SugiyamaLayoutLayerSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "SugiyamaLayoutLayerSpacing")]
		[Category("Layout")]
		public MarkupExtension SugiyamaLayoutLayerSpacing_Source {
			get { return GetSource_(DiagramControl.SugiyamaLayoutLayerSpacingProperty); }
			set { SetSource(DiagramControl.SugiyamaLayoutLayerSpacingProperty, value); }
		}
		/// <summary>
		/// The only member here under Category("Appearance"). It takes a DiagramTheme object as
		/// given.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "Theme")]
		[Category("Appearance")]
		public DevExpress.Diagram.Core.DiagramTheme Theme {
			get { return this.GetValue<DevExpress.Diagram.Core.DiagramTheme>(DiagramControl.ThemeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ThemeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "Theme")]
		[Category("Appearance")]
		public MarkupExtension Theme_Source {
			get { return GetSource_(DiagramControl.ThemeProperty); }
			set { SetSource(DiagramControl.ThemeProperty, value); }
		}
		/// <summary>
		/// First of the TipOverTreeLayout settings, all under Category("Layout") and each with its
		/// own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.TreeConnectorsRouting TipOverTreeLayoutConnectorsRouting {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.TreeConnectorsRouting>(DiagramControl.TipOverTreeLayoutConnectorsRoutingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutConnectorsRoutingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutConnectorsRouting_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutConnectorsRoutingProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutConnectorsRoutingProperty, value); }
		}
		/// <summary>
		/// Uses TipOverDirection, which is a different enum from the LayoutDirection of the
		/// Sugiyama and tree layouts.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutDirection")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.TipOverDirection TipOverTreeLayoutDirection {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.TipOverDirection>(DiagramControl.TipOverTreeLayoutDirectionProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutDirectionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutDirection")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutDirection_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutDirectionProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutDirectionProperty, value); }
		}
		/// <summary>
		/// Horizontal alignment for the TipOver layout. Its vertical counterpart follows under a
		/// separate key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutHorizontalAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment TipOverTreeLayoutHorizontalAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.TipOverTreeLayoutHorizontalAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutHorizontalAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutHorizontalAlignment")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutHorizontalAlignment_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutHorizontalAlignmentProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutHorizontalAlignmentProperty, value); }
		}
		/// <summary>
		/// TipOverTreeLayoutOffset is a double, and TipOverTreeLayoutOffsetMode is a separate enum
		/// key. Setting one leaves the other unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutOffset")]
		[Category("Layout")]
		public double TipOverTreeLayoutOffset {
			get { return this.GetValue<double>(DiagramControl.TipOverTreeLayoutOffsetProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutOffsetProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutOffset")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutOffset_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutOffsetProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutOffsetProperty, value); }
		}
		/// <summary>
		/// The mode partner of TipOverTreeLayoutOffset, typed TipOverOffsetMode.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutOffsetMode")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.TipOverOffsetMode TipOverTreeLayoutOffsetMode {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.TipOverOffsetMode>(DiagramControl.TipOverTreeLayoutOffsetModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutOffsetModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutOffsetMode")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutOffsetMode_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutOffsetModeProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutOffsetModeProperty, value); }
		}
		/// <summary>
		/// Split mode for the TipOver layout, sharing its enum type with the mind map and tree
		/// split modes.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutSplitMode")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode TipOverTreeLayoutSplitMode {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode>(DiagramControl.TipOverTreeLayoutSplitModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutSplitModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutSplitMode")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutSplitMode_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutSplitModeProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutSplitModeProperty, value); }
		}
		/// <summary>
		/// The vertical counterpart of TipOverTreeLayoutHorizontalAlignment.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutVerticalAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment TipOverTreeLayoutVerticalAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.TipOverTreeLayoutVerticalAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutVerticalAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutVerticalAlignment")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutVerticalAlignment_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutVerticalAlignmentProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutVerticalAlignmentProperty, value); }
		}
		/// <summary>
		/// Vertical spacing for the TipOver layout, a double with no range check here.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutVerticalSpacing")]
		[Category("Layout")]
		public double TipOverTreeLayoutVerticalSpacing {
			get { return this.GetValue<double>(DiagramControl.TipOverTreeLayoutVerticalSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TipOverTreeLayoutVerticalSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TipOverTreeLayoutVerticalSpacing")]
		[Category("Layout")]
		public MarkupExtension TipOverTreeLayoutVerticalSpacing_Source {
			get { return GetSource_(DiagramControl.TipOverTreeLayoutVerticalSpacingProperty); }
			set { SetSource(DiagramControl.TipOverTreeLayoutVerticalSpacingProperty, value); }
		}
		/// <summary>
		/// An enum with no category, keyed by ToolboxVisibilityProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ToolboxVisibility")]
		public DevExpress.Diagram.Core.ToolboxVisibility ToolboxVisibility {
			get { return this.GetValue<DevExpress.Diagram.Core.ToolboxVisibility>(DiagramControl.ToolboxVisibilityProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ToolboxVisibilityProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "ToolboxVisibility")]
		public MarkupExtension ToolboxVisibility_Source {
			get { return GetSource_(DiagramControl.ToolboxVisibilityProperty); }
			set { SetSource(DiagramControl.ToolboxVisibilityProperty, value); }
		}
		/// <summary>
		/// First of the TreeLayout settings. Three of them are Alignment-typed, each with a
		/// separate key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment TreeLayoutAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.TreeLayoutAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutAlignment")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutAlignment_Source {
			get { return GetSource_(DiagramControl.TreeLayoutAlignmentProperty); }
			set { SetSource(DiagramControl.TreeLayoutAlignmentProperty, value); }
		}
		/// <summary>
		/// Breadth alignment, distinct from TreeLayoutAlignment and TreeLayoutDepthAlignment by key
		/// only.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutBreadthAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment TreeLayoutBreadthAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.TreeLayoutBreadthAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutBreadthAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutBreadthAlignment")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutBreadthAlignment_Source {
			get { return GetSource_(DiagramControl.TreeLayoutBreadthAlignmentProperty); }
			set { SetSource(DiagramControl.TreeLayoutBreadthAlignmentProperty, value); }
		}
		/// <summary>
		/// Tree layout connectors routing, the third TreeConnectorsRouting-typed member.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.TreeConnectorsRouting TreeLayoutConnectorsRouting {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.TreeConnectorsRouting>(DiagramControl.TreeLayoutConnectorsRoutingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutConnectorsRoutingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutConnectorsRouting")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutConnectorsRouting_Source {
			get { return GetSource_(DiagramControl.TreeLayoutConnectorsRoutingProperty); }
			set { SetSource(DiagramControl.TreeLayoutConnectorsRoutingProperty, value); }
		}
		/// <summary>
		/// Depth alignment, the third Alignment-typed tree setting.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutDepthAlignment")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Alignment TreeLayoutDepthAlignment {
			get { return this.GetValue<DevExpress.Diagram.Core.Alignment>(DiagramControl.TreeLayoutDepthAlignmentProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutDepthAlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutDepthAlignment")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutDepthAlignment_Source {
			get { return GetSource_(DiagramControl.TreeLayoutDepthAlignmentProperty); }
			set { SetSource(DiagramControl.TreeLayoutDepthAlignmentProperty, value); }
		}
		/// <summary>
		/// Shares its LayoutDirection type with SugiyamaLayoutDirection, under its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutDirection")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.LayoutDirection TreeLayoutDirection {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.LayoutDirection>(DiagramControl.TreeLayoutDirectionProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutDirectionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutDirection")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutDirection_Source {
			get { return GetSource_(DiagramControl.TreeLayoutDirectionProperty); }
			set { SetSource(DiagramControl.TreeLayoutDirectionProperty, value); }
		}
		/// <summary>
		/// TreeLayoutHorizontalSpacing and TreeLayoutVerticalSpacing are independent doubles.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutHorizontalSpacing")]
		[Category("Layout")]
		public double TreeLayoutHorizontalSpacing {
			get { return this.GetValue<double>(DiagramControl.TreeLayoutHorizontalSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutHorizontalSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutHorizontalSpacing")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutHorizontalSpacing_Source {
			get { return GetSource_(DiagramControl.TreeLayoutHorizontalSpacingProperty); }
			set { SetSource(DiagramControl.TreeLayoutHorizontalSpacingProperty, value); }
		}
		/// <summary>
		/// The only bool in the layout settings besides Landscape, keyed by
		/// TreeLayoutIsCompactProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutIsCompact")]
		[Category("Layout")]
		public bool TreeLayoutIsCompact {
			get { return this.GetValue<bool>(DiagramControl.TreeLayoutIsCompactProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutIsCompactProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutIsCompact")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutIsCompact_Source {
			get { return GetSource_(DiagramControl.TreeLayoutIsCompactProperty); }
			set { SetSource(DiagramControl.TreeLayoutIsCompactProperty, value); }
		}
		/// <summary>
		/// Split mode for the tree layout, the third SplitToConnectedComponentsMode key.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutSplitMode")]
		[Category("Layout")]
		public DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode TreeLayoutSplitMode {
			get { return this.GetValue<DevExpress.Diagram.Core.Layout.SplitToConnectedComponentsMode>(DiagramControl.TreeLayoutSplitModeProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutSplitModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutSplitMode")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutSplitMode_Source {
			get { return GetSource_(DiagramControl.TreeLayoutSplitModeProperty); }
			set { SetSource(DiagramControl.TreeLayoutSplitModeProperty, value); }
		}
		/// <summary>
		/// The vertical partner of TreeLayoutHorizontalSpacing.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutVerticalSpacing")]
		[Category("Layout")]
		public double TreeLayoutVerticalSpacing {
			get { return this.GetValue<double>(DiagramControl.TreeLayoutVerticalSpacingProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.TreeLayoutVerticalSpacingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "TreeLayoutVerticalSpacing")]
		[Category("Layout")]
		public MarkupExtension TreeLayoutVerticalSpacing_Source {
			get { return GetSource_(DiagramControl.TreeLayoutVerticalSpacingProperty); }
			set { SetSource(DiagramControl.TreeLayoutVerticalSpacingProperty, value); }
		}
		/// <summary>
		/// Hidden by Browsable(false). It is a separate key from MinZoomFactor and MaxZoomFactor,
		/// and this setter does not compare against them, so 10.0 here is passed on even when
		/// MaxZoomFactor is lower.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ZoomFactor")]
		[Browsable(false)]
		public double ZoomFactor {
			get { return this.GetValue<double>(DiagramControl.ZoomFactorProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.ZoomFactorProperty, value); }
		}
		/// <summary>
		/// Markup twin for ZoomFactor, for example for binding the zoom to a view model value.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ZoomFactor")]
		[Browsable(false)]
		public MarkupExtension ZoomFactor_Source {
			get { return GetSource_(DiagramControl.ZoomFactorProperty); }
			set { SetSource(DiagramControl.ZoomFactorProperty, value); }
		}
		/// <summary>
		/// Typed DiagramControl itself and keyed by DiagramControl.DiagramProperty, so the style
		/// can carry a reference to a DiagramControl instance.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "Diagram")]
		public DiagramControl Diagram {
			get { return this.GetValue<DiagramControl>(DiagramControl.DiagramProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.DiagramProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "Diagram")]
		public MarkupExtension Diagram_Source {
			get { return GetSource_(DiagramControl.DiagramProperty); }
			set { SetSource(DiagramControl.DiagramProperty, value); }
		}
		/// <summary>
		/// Typed DiagramDrawingContext and keyed by DrawingContextProperty. Like Diagram, it has no
		/// category or browsing attribute.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DrawingContext")]
		public DiagramDrawingContext DrawingContext {
			get { return this.GetValue<DiagramDrawingContext>(DiagramControl.DrawingContextProperty, typeof(DiagramControl)); }
			set { SetValue(DiagramControl.DrawingContextProperty, value); }
		}
		[DXTypedStyleDescription(typeof(DiagramControl), "DrawingContext")]
		public MarkupExtension DrawingContext_Source {
			get { return GetSource_(DiagramControl.DrawingContextProperty); }
			set { SetSource(DiagramControl.DrawingContextProperty, value); }
		}
		/// <summary>
		/// From here on the members are events. Each add accessor passes the handler to AddHandler
		/// and each remove accessor passes it to RemoveHandler, with the same DiagramControl event
		/// identifier in both, so += and -= on the style name one event.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "AddingNewItem")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramAddingNewItemEventArgs> AddingNewItem {
			// Forwards the handler to AddHandler. The class has no delegate field for this event
			// and nothing here raises it.
			add { AddHandler(DiagramControl.AddingNewItemEvent, value); }
			// Uses AddingNewItemEvent, the same identifier as add. Changing one accessor's
			// identifier without the other would make += and -= name different events.
			remove { RemoveHandler(DiagramControl.AddingNewItemEvent, value); }
		}
		/// <summary>
		/// BeforeItemsMoving, BeforeItemsResizing and BeforeItemsRotating each have their own
		/// identifier, separate from ItemsMoving, ItemsResizing and ItemsRotating further down.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BeforeItemsMoving")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramBeforeItemsMovingEventArgs> BeforeItemsMoving {
			add { AddHandler(DiagramControl.BeforeItemsMovingEvent, value); }
			remove { RemoveHandler(DiagramControl.BeforeItemsMovingEvent, value); }
		}
		/// <summary>
		/// The resizing member of the Before* trio, keyed by BeforeItemsResizingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BeforeItemsResizing")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramBeforeItemsResizingEventArgs> BeforeItemsResizing {
			add { AddHandler(DiagramControl.BeforeItemsResizingEvent, value); }
			remove { RemoveHandler(DiagramControl.BeforeItemsResizingEvent, value); }
		}
		/// <summary>
		/// The rotating member of the Before* trio, keyed by BeforeItemsRotatingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "BeforeItemsRotating")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramBeforeItemsRotatingEventArgs> BeforeItemsRotating {
			add { AddHandler(DiagramControl.BeforeItemsRotatingEvent, value); }
			remove { RemoveHandler(DiagramControl.BeforeItemsRotatingEvent, value); }
		}
		/// <summary>
		/// Category("Diagram Document") groups this event with the custom load and save, document
		/// loaded, and open and save dialog events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CanvasBoundsChanged")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramCanvasBoundsChangedEventArgs> CanvasBoundsChanged {
			add { AddHandler(DiagramControl.CanvasBoundsChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.CanvasBoundsChangedEvent, value); }
		}
		/// <summary>
		/// ClosedEditor and ShowingEditor use separate identifiers, so a handler added to one is
		/// not added to the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ClosedEditor")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramClosedEditorEventArgs> ClosedEditor {
			add { AddHandler(DiagramControl.ClosedEditorEvent, value); }
			remove { RemoveHandler(DiagramControl.ClosedEditorEvent, value); }
		}
		/// <summary>
		/// ConnectionChanged and ConnectionChanging are a pair with separate identifiers. Each
		/// needs its own handler.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ConnectionChanged")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramConnectionChangedEventArgs> ConnectionChanged {
			add { AddHandler(DiagramControl.ConnectionChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.ConnectionChangedEvent, value); }
		}
		/// <summary>
		/// The Changing half of the connection pair, keyed by ConnectionChangingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ConnectionChanging")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramConnectionChangingEventArgs> ConnectionChanging {
			add { AddHandler(DiagramControl.ConnectionChangingEvent, value); }
			remove { RemoveHandler(DiagramControl.ConnectionChangingEvent, value); }
		}
		/// <summary>
		/// One of the Category("Behavior") events, keyed by CustomCursorEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomCursor")]
		[Category("Behavior")]
		public event EventHandler<DiagramCustomCursorEventArgs> CustomCursor {
			add { AddHandler(DiagramControl.CustomCursorEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomCursorEvent, value); }
		}
		/// <summary>
		/// First of four CustomItem events that share Category("Behavior") but use distinct
		/// identifiers and event argument types.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomItemDrag")]
		[Category("Behavior")]
		public event EventHandler<DiagramCustomItemDragEventArgs> CustomItemDrag {
			add { AddHandler(DiagramControl.CustomItemDragEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomItemDragEvent, value); }
		}
		/// <summary>
		/// Result stage of the custom item drag, with its own DiagramCustomItemDragResultEventArgs
		/// type.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomItemDragResult")]
		[Category("Behavior")]
		public event EventHandler<DiagramCustomItemDragResultEventArgs> CustomItemDragResult {
			add { AddHandler(DiagramControl.CustomItemDragResultEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomItemDragResultEvent, value); }
		}
		/// <summary>
		/// Feedback stage of the custom item drag, keyed by CustomItemGiveFeedbackEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomItemGiveFeedback")]
		[Category("Behavior")]
		public event EventHandler<DiagramCustomItemGiveFeedbackEventArgs> CustomItemGiveFeedback {
			add { AddHandler(DiagramControl.CustomItemGiveFeedbackEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomItemGiveFeedbackEvent, value); }
		}
		/// <summary>
		/// The last of the CustomItem events, keyed by CustomItemQueryContinueDragEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomItemQueryContinueDrag")]
		[Category("Behavior")]
		public event EventHandler<DiagramCustomItemQueryContinueDragEventArgs> CustomItemQueryContinueDrag {
			add { AddHandler(DiagramControl.CustomItemQueryContinueDragEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomItemQueryContinueDragEvent, value); }
		}
		/// <summary>
		/// CustomLoadDocument and CustomSaveDocument are separate events under Category("Diagram
		/// Document").
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomLoadDocument")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramCustomLoadDocumentEventArgs> CustomLoadDocument {
			add { AddHandler(DiagramControl.CustomLoadDocumentEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomLoadDocumentEvent, value); }
		}
		/// <summary>
		/// Filed under Category("Diagram Items"), unlike the two document load and save events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomLoadImage")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramCustomLoadImageEventArgs> CustomLoadImage {
			add { AddHandler(DiagramControl.CustomLoadImageEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomLoadImageEvent, value); }
		}
		/// <summary>
		/// The save counterpart of CustomLoadDocument, keyed by CustomSaveDocumentEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "CustomSaveDocument")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramCustomSaveDocumentEventArgs> CustomSaveDocument {
			add { AddHandler(DiagramControl.CustomSaveDocumentEvent, value); }
			remove { RemoveHandler(DiagramControl.CustomSaveDocumentEvent, value); }
		}
		/// <summary>
		/// Hidden by EditorBrowsable(Never) and Browsable(false) but not marked Obsolete.
		/// ItemsDeleting further down is a different identifier, so handlers added here are not
		/// added there.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DeletingItems")]
		[Category("Diagram Items")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public event EventHandler<DiagramDeletingItemsEventArgs> DeletingItems {
			add { AddHandler(DiagramControl.DeletingItemsEvent, value); }
			remove { RemoveHandler(DiagramControl.DeletingItemsEvent, value); }
		}
		/// <summary>
		/// Keyed by DocumentLoadedEvent, separate from the custom load and save events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "DocumentLoaded")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramDocumentLoadedEventArgs> DocumentLoaded {
			add { AddHandler(DiagramControl.DocumentLoadedEvent, value); }
			remove { RemoveHandler(DiagramControl.DocumentLoadedEvent, value); }
		}
		/// <summary>
		/// The last Category("Behavior") event, keyed by ExceptionMessageEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ExceptionMessage")]
		[Category("Behavior")]
		public event EventHandler<DiagramExceptionMessageEventArgs> ExceptionMessage {
			add { AddHandler(DiagramControl.ExceptionMessageEvent, value); }
			remove { RemoveHandler(DiagramControl.ExceptionMessageEvent, value); }
		}
		/// <summary>
		/// ItemBoundsChanged and ItemContentChanged are separate identifiers within
		/// Category("Diagram Items").
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemBoundsChanged")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemBoundsChangedEventArgs> ItemBoundsChanged {
			add { AddHandler(DiagramControl.ItemBoundsChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemBoundsChangedEvent, value); }
		}
		/// <summary>
		/// Keyed by ItemContentChangedEvent, with its own event argument type.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemContentChanged")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemContentChangedEventArgs> ItemContentChanged {
			add { AddHandler(DiagramControl.ItemContentChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemContentChangedEvent, value); }
		}
		/// <summary>
		/// ItemCreating and ItemInitializing use separate identifiers and argument types.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemCreating")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemCreatingEventArgs> ItemCreating {
			add { AddHandler(DiagramControl.ItemCreatingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemCreatingEvent, value); }
		}
		/// <summary>
		/// ItemDrawing and QueryItemDrawAction are distinct events, each with its own identifier.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemDrawing")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemDrawingEventArgs> ItemDrawing {
			add { AddHandler(DiagramControl.ItemDrawingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemDrawingEvent, value); }
		}
		/// <summary>
		/// The initializing partner of ItemCreating, keyed by ItemInitializingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemInitializing")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemInitializingEventArgs> ItemInitializing {
			add { AddHandler(DiagramControl.ItemInitializingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemInitializingEvent, value); }
		}
		/// <summary>
		/// Keyed by ItemsChangedEvent, with DiagramItemsChangedEventArgs.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsChanged")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsChangedEventArgs> ItemsChanged {
			add { AddHandler(DiagramControl.ItemsChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsChangedEvent, value); }
		}
		/// <summary>
		/// The visible deleting event, distinct from the hidden DeletingItems.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsDeleting")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsDeletingEventArgs> ItemsDeleting {
			add { AddHandler(DiagramControl.ItemsDeletingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsDeletingEvent, value); }
		}
		/// <summary>
		/// Distinct from BeforeItemsMoving, with its own identifier and DiagramItemsMovingEventArgs
		/// type.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsMoving")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsMovingEventArgs> ItemsMoving {
			add { AddHandler(DiagramControl.ItemsMovingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsMovingEvent, value); }
		}
		/// <summary>
		/// Keyed by ItemsPastingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsPasting")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsPastingEventArgs> ItemsPasting {
			add { AddHandler(DiagramControl.ItemsPastingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsPastingEvent, value); }
		}
		/// <summary>
		/// Distinct from BeforeItemsResizing, keyed by ItemsResizingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsResizing")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsResizingEventArgs> ItemsResizing {
			add { AddHandler(DiagramControl.ItemsResizingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsResizingEvent, value); }
		}
		/// <summary>
		/// Distinct from BeforeItemsRotating, keyed by ItemsRotatingEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ItemsRotating")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramItemsRotatingEventArgs> ItemsRotating {
			add { AddHandler(DiagramControl.ItemsRotatingEvent, value); }
			remove { RemoveHandler(DiagramControl.ItemsRotatingEvent, value); }
		}
		/// <summary>
		/// First of five Query* events under Category("Diagram Items"), each with its own
		/// identifier and argument type.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "QueryConnectionPoints")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramQueryConnectionPointsEventArgs> QueryConnectionPoints {
			add { AddHandler(DiagramControl.QueryConnectionPointsEvent, value); }
			remove { RemoveHandler(DiagramControl.QueryConnectionPointsEvent, value); }
		}
		/// <summary>
		/// The draw action query, distinct from ItemDrawing.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "QueryItemDrawAction")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramQueryItemDrawActionEventArgs> QueryItemDrawAction {
			add { AddHandler(DiagramControl.QueryItemDrawActionEvent, value); }
			remove { RemoveHandler(DiagramControl.QueryItemDrawActionEvent, value); }
		}
		/// <summary>
		/// The edit action query, keyed by QueryItemEditActionEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "QueryItemEditAction")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramQueryItemEditActionEventArgs> QueryItemEditAction {
			add { AddHandler(DiagramControl.QueryItemEditActionEvent, value); }
			remove { RemoveHandler(DiagramControl.QueryItemEditActionEvent, value); }
		}
		/// <summary>
		/// The items action query, keyed by QueryItemsActionEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "QueryItemsAction")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramQueryItemsActionEventArgs> QueryItemsAction {
			add { AddHandler(DiagramControl.QueryItemsActionEvent, value); }
			remove { RemoveHandler(DiagramControl.QueryItemsActionEvent, value); }
		}
		/// <summary>
		/// The snapping query, the last of the Query* events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "QueryItemSnapping")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramQueryItemSnappingEventArgs> QueryItemSnapping {
			add { AddHandler(DiagramControl.QueryItemSnappingEvent, value); }
			remove { RemoveHandler(DiagramControl.QueryItemSnappingEvent, value); }
		}
		/// <summary>
		/// The only event under Category("Layout"), grouped with the layout properties above.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "RelayoutItemsCompleted")]
		[Category("Layout")]
		public event EventHandler<DiagramRelayoutItemsCompletedEventArgs> RelayoutItemsCompleted {
			add { AddHandler(DiagramControl.RelayoutItemsCompletedEvent, value); }
			remove { RemoveHandler(DiagramControl.RelayoutItemsCompletedEvent, value); }
		}
		/// <summary>
		/// SelectionChanged and ZoomFactorChanged are the two Category("Diagram Property Changed")
		/// events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SelectionChanged")]
		[Category("Diagram Property Changed")]
		public event EventHandler<DiagramSelectionChangedEventArgs> SelectionChanged {
			add { AddHandler(DiagramControl.SelectionChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.SelectionChangedEvent, value); }
		}
		/// <summary>
		/// The opening partner of ClosedEditor, keyed by ShowingEditorEvent.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowingEditor")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramShowingEditorEventArgs> ShowingEditor {
			add { AddHandler(DiagramControl.ShowingEditorEvent, value); }
			remove { RemoveHandler(DiagramControl.ShowingEditorEvent, value); }
		}
		/// <summary>
		/// ShowingOpenDialog and ShowingSaveDialog are Category("Diagram Document") events.
		/// FileDialogFilter, a property above, is a separate key that these accessors do not read.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowingOpenDialog")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramShowingOpenDialogEventArgs> ShowingOpenDialog {
			add { AddHandler(DiagramControl.ShowingOpenDialogEvent, value); }
			remove { RemoveHandler(DiagramControl.ShowingOpenDialogEvent, value); }
		}
		/// <summary>
		/// Filed under Category("Diagram Items"), unlike the open and save dialog events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowingOpenImageDialog")]
		[Category("Diagram Items")]
		public event EventHandler<DiagramShowingOpenImageDialogEventArgs> ShowingOpenImageDialog {
			add { AddHandler(DiagramControl.ShowingOpenImageDialogEvent, value); }
			remove { RemoveHandler(DiagramControl.ShowingOpenImageDialogEvent, value); }
		}
		/// <summary>
		/// The save dialog counterpart of ShowingOpenDialog.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ShowingSaveDialog")]
		[Category("Diagram Document")]
		public event EventHandler<DiagramShowingSaveDialogEventArgs> ShowingSaveDialog {
			add { AddHandler(DiagramControl.ShowingSaveDialogEvent, value); }
			remove { RemoveHandler(DiagramControl.ShowingSaveDialogEvent, value); }
		}
		/// <summary>
		/// SubordinatesHidden, SubordinatesHiding, SubordinatesShowing and SubordinatesShown share
		/// Category("Expand &amp; Collapse") but each has its own identifier, so each handler must
		/// be added separately.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SubordinatesHidden")]
		[Category("Expand & Collapse")]
		public event EventHandler<DiagramSubordinatesHiddenEventArgs> SubordinatesHidden {
			add { AddHandler(DiagramControl.SubordinatesHiddenEvent, value); }
			remove { RemoveHandler(DiagramControl.SubordinatesHiddenEvent, value); }
		}
		/// <summary>
		/// The Hiding stage, distinct from Hidden.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SubordinatesHiding")]
		[Category("Expand & Collapse")]
		public event EventHandler<DiagramSubordinatesHidingEventArgs> SubordinatesHiding {
			add { AddHandler(DiagramControl.SubordinatesHidingEvent, value); }
			remove { RemoveHandler(DiagramControl.SubordinatesHidingEvent, value); }
		}
		/// <summary>
		/// The Showing stage, distinct from Shown.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SubordinatesShowing")]
		[Category("Expand & Collapse")]
		public event EventHandler<DiagramSubordinatesShowingEventArgs> SubordinatesShowing {
			add { AddHandler(DiagramControl.SubordinatesShowingEvent, value); }
			remove { RemoveHandler(DiagramControl.SubordinatesShowingEvent, value); }
		}
		/// <summary>
		/// The Shown stage, the last of the Expand &amp; Collapse events.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "SubordinatesShown")]
		[Category("Expand & Collapse")]
		public event EventHandler<DiagramSubordinatesShownEventArgs> SubordinatesShown {
			add { AddHandler(DiagramControl.SubordinatesShownEvent, value); }
			remove { RemoveHandler(DiagramControl.SubordinatesShownEvent, value); }
		}
		/// <summary>
		/// Pairs with the ZoomFactor property by name only. The accessors here use
		/// ZoomFactorChangedEvent and do not read ZoomFactorProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(DiagramControl), "ZoomFactorChanged")]
		[Category("Diagram Property Changed")]
		public event EventHandler<DiagramZoomFactorChangedEventArgs> ZoomFactorChanged {
			// Forwards the handler to AddHandler with ZoomFactorChangedEvent, matching the
			// identifier that remove uses.
			add { AddHandler(DiagramControl.ZoomFactorChangedEvent, value); }
			remove { RemoveHandler(DiagramControl.ZoomFactorChangedEvent, value); }
		}
	}
}
