/*
 * Exposes the dependency properties of BaseColumn as plain CLR properties on a typed style, so a
 * column style can be written with checked member names and value types. Each BaseColumn property
 * appears twice. One member reads through GetValue<T> and writes through SetValue. A
 * MarkupExtension member with the _Source suffix goes through GetSource_ and SetSource, keyed by
 * the same dependency property field. GetTargetType names BaseColumn, and every GetValue call
 * passes that same type as owner. The class declares no fields, so all state passes to the base
 * style through those four calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Markup;
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Grid.TypedStyles {
	/// <summary>
	/// Every member below relies on the GetValue, SetValue, GetSource_ and SetSource calls
	/// inherited from DXFrameworkContentElementStyle. Adding a BaseColumn property here means
	/// adding a matching value member and _Source member, both keyed by the same dependency
	/// property field.
	/// </summary>
	public class BaseColumnStyle : DXFrameworkContentElementStyle {
		/// <summary>
		/// Reports BaseColumn as the type this style applies to. The owner type passed to each
		/// GetValue call repeats it, so both must change together if the style is moved to another
		/// column class.
		/// </summary>
		protected override Type GetTargetType() { return typeof(BaseColumn); }
		/// <summary>
		/// DXTypedStyleDescription links the member to the BaseColumn property named in its string,
		/// which matches the dependency property field used in the accessors. Browsable(false)
		/// keeps the pair out of a property grid. Attribute order within a member has no effect, so
		/// the varying order across pairs carries no meaning.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "ActualVisibleIndex")]
		[Browsable(false)]
		public int ActualVisibleIndex { get { return GetValue<int>(BaseColumn.ActualVisibleIndexProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.ActualVisibleIndexProperty, value); } }
		/// <summary>
		/// The source form of ActualVisibleIndex takes any MarkupExtension, such as a Binding or a
		/// resource reference, in place of a plain int. It hands that extension to SetSource
		/// against the same ActualVisibleIndexProperty the value member writes.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "ActualVisibleIndex")]
		public MarkupExtension ActualVisibleIndex_Source { get { return GetSource_(BaseColumn.ActualVisibleIndexProperty); } set { SetSource(BaseColumn.ActualVisibleIndexProperty, value); } }
		/// <summary>
		/// DefaultBoolean has a Default member besides True and False, so the style can leave
		/// moving unset as well as allow or forbid it. Category only groups the member in a
		/// property grid and plays no part in how the value is stored.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowMoving")]
		public DevExpress.Utils.DefaultBoolean AllowMoving { get { return GetValue<DevExpress.Utils.DefaultBoolean>(BaseColumn.AllowMovingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.AllowMovingProperty, value); } }
		/// <summary>
		/// Both members of this pair name AllowMovingProperty. A value and a source are therefore
		/// two ways of setting the same column property from one style.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowMoving")]
		[Category("Layout")]
		public MarkupExtension AllowMoving_Source { get { return GetSource_(BaseColumn.AllowMovingProperty); } set { SetSource(BaseColumn.AllowMovingProperty, value); } }
		/// <summary>
		/// Category strings are matched exactly as written. "Appearance Print" forms its own group,
		/// separate from the "Appearance " group below, and every appearance member repeats that
		/// trailing space.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowPrinting")]
		[Category("Appearance Print")]
		public bool AllowPrinting { get { return GetValue<bool>(BaseColumn.AllowPrintingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.AllowPrintingProperty, value); } }
		[Category("Appearance Print")]
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowPrinting")]
		public MarkupExtension AllowPrinting_Source { get { return GetSource_(BaseColumn.AllowPrintingProperty); } set { SetSource(BaseColumn.AllowPrintingProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowResizing")]
		[Category("Layout")]
		public DevExpress.Utils.DefaultBoolean AllowResizing { get { return GetValue<DevExpress.Utils.DefaultBoolean>(BaseColumn.AllowResizingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.AllowResizingProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowResizing")]
		[Category("Layout")]
		public MarkupExtension AllowResizing_Source { get { return GetSource_(BaseColumn.AllowResizingProperty); } set { SetSource(BaseColumn.AllowResizingProperty, value); } }
		/// <summary>
		/// Browsable(false) hides the member from a property grid, and EditorBrowsable(Never) also
		/// hides it from code completion. Both members stay public and can be set from XAML or code
		/// like any other pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowSearchHeaderHighlighting")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AllowSearchHeaderHighlighting { get { return GetValue<bool>(BaseColumn.AllowSearchHeaderHighlightingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.AllowSearchHeaderHighlightingProperty, value); } }
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "AllowSearchHeaderHighlighting")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension AllowSearchHeaderHighlighting_Source { get { return GetSource_(BaseColumn.AllowSearchHeaderHighlightingProperty); } set { SetSource(BaseColumn.AllowSearchHeaderHighlightingProperty, value); } }
		/// <summary>
		/// This member accepts only a DataTemplate instance. A template kept as a resource can
		/// instead be given through CellToolTipTemplate_Source as a resource extension, because
		/// that member accepts any MarkupExtension.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "CellToolTipTemplate")]
		[Category("Appearance ")]
		public System.Windows.DataTemplate CellToolTipTemplate { get { return GetValue<System.Windows.DataTemplate>(BaseColumn.CellToolTipTemplateProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.CellToolTipTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "CellToolTipTemplate")]
		[Category("Appearance ")]
		public MarkupExtension CellToolTipTemplate_Source { get { return GetSource_(BaseColumn.CellToolTipTemplateProperty); } set { SetSource(BaseColumn.CellToolTipTemplateProperty, value); } }
		/// <summary>
		/// Hidden from both the property grid and code completion, this pair is reached only by
		/// writing its name in XAML or code.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "ColumnPosition")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DevExpress.Xpf.Grid.ColumnPosition ColumnPosition { get { return GetValue<DevExpress.Xpf.Grid.ColumnPosition>(BaseColumn.ColumnPositionProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.ColumnPositionProperty, value); } }
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(BaseColumn), "ColumnPosition")]
		public MarkupExtension ColumnPosition_Source { get { return GetSource_(BaseColumn.ColumnPositionProperty); } set { SetSource(BaseColumn.ColumnPositionProperty, value); } }
		/// <summary>
		/// The type argument of GetValue is this member's own CLR type, here FixedStyle. If a
		/// BaseColumn property changes type, the type argument, the member type and the setter's
		/// value must change together.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "Fixed")]
		[Category("Layout")]
		public DevExpress.Xpf.Grid.FixedStyle Fixed { get { return GetValue<DevExpress.Xpf.Grid.FixedStyle>(BaseColumn.FixedProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.FixedProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "Fixed")]
		[Category("Layout")]
		public MarkupExtension Fixed_Source { get { return GetSource_(BaseColumn.FixedProperty); } set { SetSource(BaseColumn.FixedProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "FixedWidth")]
		[Category("Layout")]
		public bool FixedWidth { get { return GetValue<bool>(BaseColumn.FixedWidthProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.FixedWidthProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "FixedWidth")]
		public MarkupExtension FixedWidth_Source { get { return GetSource_(BaseColumn.FixedWidthProperty); } set { SetSource(BaseColumn.FixedWidthProperty, value); } }
		/// <summary>
		/// HasBottomElement and HasTopElement carry both hiding attributes. HasLeftSibling and
		/// HasRightSibling below carry only Browsable(false), so only those two still appear in
		/// code completion.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(BaseColumn), "HasBottomElement")]
		public bool HasBottomElement { get { return GetValue<bool>(BaseColumn.HasBottomElementProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HasBottomElementProperty, value); } }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DXTypedStyleDescription(typeof(BaseColumn), "HasBottomElement")]
		[Browsable(false)]
		public MarkupExtension HasBottomElement_Source { get { return GetSource_(BaseColumn.HasBottomElementProperty); } set { SetSource(BaseColumn.HasBottomElementProperty, value); } }
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "HasLeftSibling")]
		public bool HasLeftSibling { get { return GetValue<bool>(BaseColumn.HasLeftSiblingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HasLeftSiblingProperty, value); } }
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "HasLeftSibling")]
		public MarkupExtension HasLeftSibling_Source { get { return GetSource_(BaseColumn.HasLeftSiblingProperty); } set { SetSource(BaseColumn.HasLeftSiblingProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HasRightSibling")]
		[Browsable(false)]
		public bool HasRightSibling { get { return GetValue<bool>(BaseColumn.HasRightSiblingProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HasRightSiblingProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HasRightSibling")]
		[Browsable(false)]
		public MarkupExtension HasRightSibling_Source { get { return GetSource_(BaseColumn.HasRightSiblingProperty); } set { SetSource(BaseColumn.HasRightSiblingProperty, value); } }
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "HasTopElement")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasTopElement { get { return GetValue<bool>(BaseColumn.HasTopElementProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HasTopElementProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HasTopElement")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension HasTopElement_Source { get { return GetSource_(BaseColumn.HasTopElementProperty); } set { SetSource(BaseColumn.HasTopElementProperty, value); } }
		/// <summary>
		/// Header is typed object, so any content, from a string to an element, can be set. Its
		/// pair sits under "Data" together with HeaderToolTip, not under a layout or appearance
		/// group.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "Header")]
		[Category("Data")]
		public object Header { get { return GetValue<object>(BaseColumn.HeaderProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Header")]
		public MarkupExtension Header_Source { get { return GetSource_(BaseColumn.HeaderProperty); } set { SetSource(BaseColumn.HeaderProperty, value); } }
		/// <summary>
		/// HeaderImageStyle and HeaderStyle take whole System.Windows.Style objects nested inside
		/// this style. The nested style goes to SetValue as given, and this class does not look
		/// inside it.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderImageStyle")]
		[Category("Appearance ")]
		public System.Windows.Style HeaderImageStyle { get { return GetValue<System.Windows.Style>(BaseColumn.HeaderImageStyleProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderImageStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderImageStyle")]
		[Category("Appearance ")]
		public MarkupExtension HeaderImageStyle_Source { get { return GetSource_(BaseColumn.HeaderImageStyleProperty); } set { SetSource(BaseColumn.HeaderImageStyleProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderStyle")]
		public System.Windows.Style HeaderStyle { get { return GetValue<System.Windows.Style>(BaseColumn.HeaderStyleProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderStyle")]
		[Category("Appearance ")]
		public MarkupExtension HeaderStyle_Source { get { return GetSource_(BaseColumn.HeaderStyleProperty); } set { SetSource(BaseColumn.HeaderStyleProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderTemplate")]
		public System.Windows.DataTemplate HeaderTemplate { get { return GetValue<System.Windows.DataTemplate>(BaseColumn.HeaderTemplateProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderTemplate")]
		[Category("Appearance ")]
		public MarkupExtension HeaderTemplate_Source { get { return GetSource_(BaseColumn.HeaderTemplateProperty); } set { SetSource(BaseColumn.HeaderTemplateProperty, value); } }
		/// <summary>
		/// One style can set both a HeaderTemplateSelector and a HeaderTemplate, because each
		/// member writes its own dependency property. Nothing in this class chooses between them.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderTemplateSelector")]
		[Category("Appearance ")]
		public System.Windows.Controls.DataTemplateSelector HeaderTemplateSelector { get { return GetValue<System.Windows.Controls.DataTemplateSelector>(BaseColumn.HeaderTemplateSelectorProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderTemplateSelectorProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderTemplateSelector")]
		public MarkupExtension HeaderTemplateSelector_Source { get { return GetSource_(BaseColumn.HeaderTemplateSelectorProperty); } set { SetSource(BaseColumn.HeaderTemplateSelectorProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderToolTip")]
		[Category("Data")]
		public object HeaderToolTip { get { return GetValue<object>(BaseColumn.HeaderToolTipProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderToolTipProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderToolTip")]
		public MarkupExtension HeaderToolTip_Source { get { return GetSource_(BaseColumn.HeaderToolTipProperty); } set { SetSource(BaseColumn.HeaderToolTipProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderToolTipTemplate")]
		[Category("Appearance ")]
		public System.Windows.DataTemplate HeaderToolTipTemplate { get { return GetValue<System.Windows.DataTemplate>(BaseColumn.HeaderToolTipTemplateProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HeaderToolTipTemplateProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HeaderToolTipTemplate")]
		public MarkupExtension HeaderToolTipTemplate_Source { get { return GetSource_(BaseColumn.HeaderToolTipTemplateProperty); } set { SetSource(BaseColumn.HeaderToolTipTemplateProperty, value); } }
		/// <summary>
		/// This member uses the WPF HorizontalAlignment enum, so its values are Left, Center, Right
		/// and Stretch.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "HorizontalHeaderContentAlignment")]
		[Category("Layout")]
		public System.Windows.HorizontalAlignment HorizontalHeaderContentAlignment { get { return GetValue<System.Windows.HorizontalAlignment>(BaseColumn.HorizontalHeaderContentAlignmentProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.HorizontalHeaderContentAlignmentProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "HorizontalHeaderContentAlignment")]
		public MarkupExtension HorizontalHeaderContentAlignment_Source { get { return GetSource_(BaseColumn.HorizontalHeaderContentAlignmentProperty); } set { SetSource(BaseColumn.HorizontalHeaderContentAlignmentProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Image")]
		public System.Windows.Media.ImageSource Image { get { return GetValue<System.Windows.Media.ImageSource>(BaseColumn.ImageProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.ImageProperty, value); } }
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Image")]
		public MarkupExtension Image_Source { get { return GetSource_(BaseColumn.ImageProperty); } set { SetSource(BaseColumn.ImageProperty, value); } }
		/// <summary>
		/// ImageAlignment is typed as System.Drawing.StringAlignment, whose values are Near, Center
		/// and Far. The project must therefore reference System.Drawing, even though every other
		/// value type here comes from WPF or the grid.
		/// </summary>
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(BaseColumn), "ImageAlignment")]
		public System.Drawing.StringAlignment ImageAlignment { get { return GetValue<System.Drawing.StringAlignment>(BaseColumn.ImageAlignmentProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.ImageAlignmentProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "ImageAlignment")]
		[Category("Appearance ")]
		public MarkupExtension ImageAlignment_Source { get { return GetSource_(BaseColumn.ImageAlignmentProperty); } set { SetSource(BaseColumn.ImageAlignmentProperty, value); } }
		/// <summary>
		/// MaxWidth and MinWidth are plain doubles passed straight to SetValue with no range check
		/// here. Any limit on negative values, NaN, or a MaxWidth below MinWidth rests with the
		/// dependency properties themselves.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "MaxWidth")]
		public double MaxWidth { get { return GetValue<double>(BaseColumn.MaxWidthProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.MaxWidthProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "MaxWidth")]
		[Category("Layout")]
		public MarkupExtension MaxWidth_Source { get { return GetSource_(BaseColumn.MaxWidthProperty); } set { SetSource(BaseColumn.MaxWidthProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "MinWidth")]
		public double MinWidth { get { return GetValue<double>(BaseColumn.MinWidthProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.MinWidthProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "MinWidth")]
		public MarkupExtension MinWidth_Source { get { return GetSource_(BaseColumn.MinWidthProperty); } set { SetSource(BaseColumn.MinWidthProperty, value); } }
		/// <summary>
		/// A value set on Visible goes to BaseColumn.VisibleProperty just as any other member's
		/// does. This class makes no link between it and VisibleIndex or Width.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Visible")]
		public bool Visible { get { return GetValue<bool>(BaseColumn.VisibleProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.VisibleProperty, value); } }
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Visible")]
		public MarkupExtension Visible_Source { get { return GetSource_(BaseColumn.VisibleProperty); } set { SetSource(BaseColumn.VisibleProperty, value); } }
		/// <summary>
		/// VisibleIndex and ActualVisibleIndex are separate dependency properties with separate
		/// pairs. Setting one through this style writes nothing to the other within this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(BaseColumn), "VisibleIndex")]
		[Browsable(false)]
		public int VisibleIndex { get { return GetValue<int>(BaseColumn.VisibleIndexProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.VisibleIndexProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "VisibleIndex")]
		[Browsable(false)]
		public MarkupExtension VisibleIndex_Source { get { return GetSource_(BaseColumn.VisibleIndexProperty); } set { SetSource(BaseColumn.VisibleIndexProperty, value); } }
		/// <summary>
		/// Width is a GridColumnWidth, unlike the double-typed MinWidth and MaxWidth. The type is
		/// named without qualification, so it resolves from the enclosing namespaces or the using
		/// directives.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(BaseColumn), "Width")]
		public GridColumnWidth Width { get { return GetValue<GridColumnWidth>(BaseColumn.WidthProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.WidthProperty, value); } }
		[DXTypedStyleDescription(typeof(BaseColumn), "Width")]
		[Category("Layout")]
		public MarkupExtension Width_Source { get { return GetSource_(BaseColumn.WidthProperty); } set { SetSource(BaseColumn.WidthProperty, value); } }
		/// <summary>
		/// This last pair follows the same pattern as the others, with
		/// ActualCollectionIndexProperty keying both the int value and its source. It also carries
		/// both hiding attributes.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "ActualCollectionIndex")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int ActualCollectionIndex { get { return GetValue<int>(BaseColumn.ActualCollectionIndexProperty, typeof(BaseColumn)); } set { SetValue(BaseColumn.ActualCollectionIndexProperty, value); } }
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BaseColumn), "ActualCollectionIndex")]
		public MarkupExtension ActualCollectionIndex_Source { get { return GetSource_(BaseColumn.ActualCollectionIndexProperty); } set { SetSource(BaseColumn.ActualCollectionIndexProperty, value); } }
	}
}
