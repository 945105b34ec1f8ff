/*
 * Typed style and trigger-extension classes for the map legend controls and the panels and items
 * controls they use, so their dependency properties can be set through strongly typed members.
 * Each style class overrides GetTargetType to name its control, and derived styles inherit every
 * property of their base, so a style for one legend also exposes the properties of all legend
 * types above it. Each property passes a dependency property field and the class that declares it
 * to the inherited GetValue, SetValue, GetSource_ and SetSource helpers. Trigger extensions follow
 * a parallel inheritance chain with the same value properties but no _Source members.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Map.TypedStyles {
	/// <summary>
	/// Root of the legend style chain: DataProviderLegendStyle, ItemsLayerLegendStyle,
	/// ColorLegendStyle and SizeLegendStyle all derive from it, so the five properties below reach
	/// every legend style.
	/// </summary>
	public class MapLegendBaseStyle : MapElementStyle {
		protected override System.Type GetTargetType() {
			return typeof(MapLegendBase);
		}
		/// <summary>
		/// The value getter reads the field together with its declaring type, MapLegendBase, and
		/// the setter hands the new value to SetValue under the same field; Category groups the
		/// member in designer property grids.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(MapLegendBase), "Alignment")]
		public LegendAlignment Alignment {
			get { return GetValue<LegendAlignment>(MapLegendBase.AlignmentProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.AlignmentProperty, value); }
		}
		/// <summary>
		/// Targets the same AlignmentProperty as Alignment but goes through GetSource_ and
		/// SetSource with a MarkupExtension, so the value can come from an extension instead of a
		/// literal LegendAlignment.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapLegendBase), "Alignment")]
		[Category("Layout")]
		public MarkupExtension Alignment_Source {
			get { return GetSource_(MapLegendBase.AlignmentProperty); }
			set { SetSource(MapLegendBase.AlignmentProperty, value); }
		}
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(MapLegendBase), "Description")]
		public string Description {
			get { return GetValue<string>(MapLegendBase.DescriptionProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.DescriptionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "Description")]
		[Category("Appearance")]
		public MarkupExtension Description_Source {
			get { return GetSource_(MapLegendBase.DescriptionProperty); }
			set { SetSource(MapLegendBase.DescriptionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "Header")]
		[Category("Appearance")]
		public string Header {
			get { return GetValue<string>(MapLegendBase.HeaderProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.HeaderProperty, value); }
		}
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(MapLegendBase), "Header")]
		public MarkupExtension Header_Source {
			get { return GetSource_(MapLegendBase.HeaderProperty); }
			set { SetSource(MapLegendBase.HeaderProperty, value); }
		}
		/// <summary>
		/// A DataTemplate for item labels, read from MapLegendBase.ItemLabelTemplateProperty;
		/// LabeledItemsControlStyle further down uses a separate field of the same name declared on
		/// LabeledItemsControl.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapLegendBase), "ItemLabelTemplate")]
		[Category("Presentation")]
		public DataTemplate ItemLabelTemplate {
			get { return GetValue<DataTemplate>(MapLegendBase.ItemLabelTemplateProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.ItemLabelTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "ItemLabelTemplate")]
		[Category("Presentation")]
		public MarkupExtension ItemLabelTemplate_Source {
			get { return GetSource_(MapLegendBase.ItemLabelTemplateProperty); }
			set { SetSource(MapLegendBase.ItemLabelTemplateProperty, value); }
		}
		/// <summary>
		/// Stored as a plain string; nothing in this class parses or checks the format.
		/// </summary>
		[DXTypedStyleDescription(typeof(MapLegendBase), "RangeStopsFormat")]
		[Category("Appearance")]
		public string RangeStopsFormat {
			get { return GetValue<string>(MapLegendBase.RangeStopsFormatProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.RangeStopsFormatProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "RangeStopsFormat")]
		[Category("Appearance")]
		public MarkupExtension RangeStopsFormat_Source {
			get { return GetSource_(MapLegendBase.RangeStopsFormatProperty); }
			set { SetSource(MapLegendBase.RangeStopsFormatProperty, value); }
		}
	}
	/// <summary>
	/// Mirrors the five value properties of MapLegendBaseStyle with identical GetValue and SetValue
	/// calls, but has no _Source members, so trigger values are set only as typed values.
	/// </summary>
	public class MapLegendBaseTriggerExtension : MapElementTriggerExtension {
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(MapLegendBase), "Alignment")]
		public LegendAlignment Alignment {
			get { return GetValue<LegendAlignment>(MapLegendBase.AlignmentProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.AlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "Description")]
		[Category("Appearance")]
		public string Description {
			get { return GetValue<string>(MapLegendBase.DescriptionProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.DescriptionProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "Header")]
		[Category("Appearance")]
		public string Header {
			get { return GetValue<string>(MapLegendBase.HeaderProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.HeaderProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "ItemLabelTemplate")]
		[Category("Presentation")]
		public DataTemplate ItemLabelTemplate {
			get { return GetValue<DataTemplate>(MapLegendBase.ItemLabelTemplateProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.ItemLabelTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MapLegendBase), "RangeStopsFormat")]
		[Category("Appearance")]
		public string RangeStopsFormat {
			get { return GetValue<string>(MapLegendBase.RangeStopsFormatProperty, typeof(MapLegendBase)); }
			set { SetValue(MapLegendBase.RangeStopsFormatProperty, value); }
		}
	}
	/// <summary>
	/// Adds no properties; the override only retargets the inherited legend properties to
	/// DataProviderLegend.
	/// </summary>
	public class DataProviderLegendStyle : MapLegendBaseStyle {
		protected override System.Type GetTargetType() {
			return typeof(DataProviderLegend);
		}
	}
	/// <summary>
	/// Adds no members; every property comes from MapLegendBaseTriggerExtension.
	/// </summary>
	public class DataProviderLegendTriggerExtension : MapLegendBaseTriggerExtension { }
	/// <summary>
	/// The first style in the chain that adds a property. Layer passes typeof(ItemsLayerLegend)
	/// rather than MapLegendBase because that class declares LayerProperty, and every getter in
	/// this file pairs its field with the field's own class.
	/// </summary>
	public class ItemsLayerLegendStyle : DataProviderLegendStyle {
		protected override System.Type GetTargetType() {
			return typeof(ItemsLayerLegend);
		}
		/// <summary>
		/// Holds a VectorLayer reference in the style, with a MarkupExtension form below for
		/// supplying it some other way.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ItemsLayerLegend), "Layer")]
		public VectorLayer Layer {
			get { return GetValue<VectorLayer>(ItemsLayerLegend.LayerProperty, typeof(ItemsLayerLegend)); }
			set { SetValue(ItemsLayerLegend.LayerProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ItemsLayerLegend), "Layer")]
		[Category("Data")]
		public MarkupExtension Layer_Source {
			get { return GetSource_(ItemsLayerLegend.LayerProperty); }
			set { SetSource(ItemsLayerLegend.LayerProperty, value); }
		}
	}
	public class ItemsLayerLegendTriggerExtension : DataProviderLegendTriggerExtension {
		[DXTypedStyleDescription(typeof(ItemsLayerLegend), "Layer")]
		[Category("Data")]
		public VectorLayer Layer {
			get { return GetValue<VectorLayer>(ItemsLayerLegend.LayerProperty, typeof(ItemsLayerLegend)); }
			set { SetValue(ItemsLayerLegend.LayerProperty, value); }
		}
	}
	/// <summary>
	/// Adds CustomItems and ItemTemplate, both read through fields declared on ColorLegend. It
	/// inherits Layer and the MapLegendBase properties through ItemsLayerLegendStyle.
	/// </summary>
	public class ColorLegendStyle : ItemsLayerLegendStyle {
		protected override System.Type GetTargetType() {
			return typeof(ColorLegend);
		}
		/// <summary>
		/// The collection type is ColorLegendItemCollection. SizeLegend has its own CustomItems on
		/// a different field with SizeLegendItemCollection, so the two are not interchangeable.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColorLegend), "CustomItems")]
		public ColorLegendItemCollection CustomItems {
			get { return GetValue<ColorLegendItemCollection>(ColorLegend.CustomItemsProperty, typeof(ColorLegend)); }
			set { SetValue(ColorLegend.CustomItemsProperty, value); }
		}
		[Category("Data")]
		[DXTypedStyleDescription(typeof(ColorLegend), "CustomItems")]
		public MarkupExtension CustomItems_Source {
			get { return GetSource_(ColorLegend.CustomItemsProperty); }
			set { SetSource(ColorLegend.CustomItemsProperty, value); }
		}
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(ColorLegend), "ItemTemplate")]
		public DataTemplate ItemTemplate {
			get { return GetValue<DataTemplate>(ColorLegend.ItemTemplateProperty, typeof(ColorLegend)); }
			set { SetValue(ColorLegend.ItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ColorLegend), "ItemTemplate")]
		[Category("Presentation")]
		public MarkupExtension ItemTemplate_Source {
			get { return GetSource_(ColorLegend.ItemTemplateProperty); }
			set { SetSource(ColorLegend.ItemTemplateProperty, value); }
		}
	}
	/// <summary>
	/// Derives from ItemsLayerLegendTriggerExtension, so Layer and the base legend values are also
	/// available alongside CustomItems and ItemTemplate.
	/// </summary>
	public class ColorLegendTriggerExtension : ItemsLayerLegendTriggerExtension {
		[DXTypedStyleDescription(typeof(ColorLegend), "CustomItems")]
		[Category("Data")]
		public ColorLegendItemCollection CustomItems {
			get { return GetValue<ColorLegendItemCollection>(ColorLegend.CustomItemsProperty, typeof(ColorLegend)); }
			set { SetValue(ColorLegend.CustomItemsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ColorLegend), "ItemTemplate")]
		[Category("Presentation")]
		public DataTemplate ItemTemplate {
			get { return GetValue<DataTemplate>(ColorLegend.ItemTemplateProperty, typeof(ColorLegend)); }
			set { SetValue(ColorLegend.ItemTemplateProperty, value); }
		}
	}
	/// <summary>
	/// ColorListLegendStyle and ColorScaleLegendStyle add nothing of their own. They share
	/// ColorLegend's members and differ only in the type that GetTargetType returns.
	/// </summary>
	public class ColorListLegendStyle : ColorLegendStyle {
		protected override System.Type GetTargetType() {
			return typeof(ColorListLegend);
		}
	}
	public class ColorListLegendTriggerExtension : ColorLegendTriggerExtension { }
	public class ColorScaleLegendStyle : ColorLegendStyle {
		protected override System.Type GetTargetType() {
			return typeof(ColorScaleLegend);
		}
	}
	public class ColorScaleLegendTriggerExtension : ColorLegendTriggerExtension { }
	/// <summary>
	/// Sits outside the legend chain: it derives from PanelStyle, so it carries only what that base
	/// offers.
	/// </summary>
	public class ColorScalePanelStyle : PanelStyle {
		protected override System.Type GetTargetType() {
			return typeof(ColorScalePanel);
		}
	}
	public class ColorScalePanelTriggerExtension : PanelTriggerExtension { }
	/// <summary>
	/// Derives from ItemsControlStyle and adds one template property read from
	/// LabeledItemsControl.ItemLabelTemplateProperty, a separate field from MapLegendBase's field
	/// of the same name.
	/// </summary>
	public class LabeledItemsControlStyle : ItemsControlStyle {
		protected override System.Type GetTargetType() {
			return typeof(LabeledItemsControl);
		}
		[DXTypedStyleDescription(typeof(LabeledItemsControl), "ItemLabelTemplate")]
		[Category("Presentation")]
		public DataTemplate ItemLabelTemplate {
			get { return GetValue<DataTemplate>(LabeledItemsControl.ItemLabelTemplateProperty, typeof(LabeledItemsControl)); }
			set { SetValue(LabeledItemsControl.ItemLabelTemplateProperty, value); }
		}
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(LabeledItemsControl), "ItemLabelTemplate")]
		public MarkupExtension ItemLabelTemplate_Source {
			get { return GetSource_(LabeledItemsControl.ItemLabelTemplateProperty); }
			set { SetSource(LabeledItemsControl.ItemLabelTemplateProperty, value); }
		}
	}
	public class LabeledItemsControlTriggerExtension : ItemsControlTriggerExtension {
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(LabeledItemsControl), "ItemLabelTemplate")]
		public DataTemplate ItemLabelTemplate {
			get { return GetValue<DataTemplate>(LabeledItemsControl.ItemLabelTemplateProperty, typeof(LabeledItemsControl)); }
			set { SetValue(LabeledItemsControl.ItemLabelTemplateProperty, value); }
		}
	}
	/// <summary>
	/// A sibling of ColorLegendStyle under ItemsLayerLegendStyle, so it gets Layer and the base
	/// legend properties but none of ColorLegend's members.
	/// </summary>
	public class SizeLegendStyle : ItemsLayerLegendStyle {
		/// <summary>
		/// System.Type is spelled out because the file has no using System directive, and inside
		/// this class a bare Type would resolve to the Type property declared below.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(SizeLegend);
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "CustomItems")]
		[Category("Data")]
		public SizeLegendItemCollection CustomItems {
			get { return GetValue<SizeLegendItemCollection>(SizeLegend.CustomItemsProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.CustomItemsProperty, value); }
		}
		[Category("Data")]
		[DXTypedStyleDescription(typeof(SizeLegend), "CustomItems")]
		public MarkupExtension CustomItems_Source {
			get { return GetSource_(SizeLegend.CustomItemsProperty); }
			set { SetSource(SizeLegend.CustomItemsProperty, value); }
		}
		/// <summary>
		/// ItemFill and ItemStroke are both Brush values read from separate SizeLegend fields, each
		/// with its own MarkupExtension form.
		/// </summary>
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemFill")]
		[Category("Appearance")]
		public Brush ItemFill {
			get { return GetValue<Brush>(SizeLegend.ItemFillProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ItemFillProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemFill")]
		[Category("Appearance")]
		public MarkupExtension ItemFill_Source {
			get { return GetSource_(SizeLegend.ItemFillProperty); }
			set { SetSource(SizeLegend.ItemFillProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemStroke")]
		[Category("Appearance")]
		public Brush ItemStroke {
			get { return GetValue<Brush>(SizeLegend.ItemStrokeProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ItemStrokeProperty, value); }
		}
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemStroke")]
		public MarkupExtension ItemStroke_Source {
			get { return GetSource_(SizeLegend.ItemStrokeProperty); }
			set { SetSource(SizeLegend.ItemStrokeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "ShowTickMarks")]
		[Category("Layout")]
		public bool ShowTickMarks {
			get { return GetValue<bool>(SizeLegend.ShowTickMarksProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ShowTickMarksProperty, value); }
		}
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(SizeLegend), "ShowTickMarks")]
		public MarkupExtension ShowTickMarks_Source {
			get { return GetSource_(SizeLegend.ShowTickMarksProperty); }
			set { SetSource(SizeLegend.ShowTickMarksProperty, value); }
		}
		/// <summary>
		/// The property is named Type and typed SizeLegendType, read from SizeLegend.TypeProperty
		/// under the Layout category.
		/// </summary>
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(SizeLegend), "Type")]
		public SizeLegendType Type {
			get { return GetValue<SizeLegendType>(SizeLegend.TypeProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.TypeProperty, value); }
		}
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(SizeLegend), "Type")]
		public MarkupExtension Type_Source {
			get { return GetSource_(SizeLegend.TypeProperty); }
			set { SetSource(SizeLegend.TypeProperty, value); }
		}
	}
	/// <summary>
	/// Repeats SizeLegendStyle's five value properties for triggers, on top of the Layer and base
	/// legend values it inherits.
	/// </summary>
	public class SizeLegendTriggerExtension : ItemsLayerLegendTriggerExtension {
		[DXTypedStyleDescription(typeof(SizeLegend), "CustomItems")]
		[Category("Data")]
		public SizeLegendItemCollection CustomItems {
			get { return GetValue<SizeLegendItemCollection>(SizeLegend.CustomItemsProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.CustomItemsProperty, value); }
		}
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemFill")]
		public Brush ItemFill {
			get { return GetValue<Brush>(SizeLegend.ItemFillProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ItemFillProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "ItemStroke")]
		[Category("Appearance")]
		public Brush ItemStroke {
			get { return GetValue<Brush>(SizeLegend.ItemStrokeProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ItemStrokeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SizeLegend), "ShowTickMarks")]
		[Category("Layout")]
		public bool ShowTickMarks {
			get { return GetValue<bool>(SizeLegend.ShowTickMarksProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.ShowTickMarksProperty, value); }
		}
		[Category("Layout")]
		[DXTypedStyleDescription(typeof(SizeLegend), "Type")]
		public SizeLegendType Type {
			get { return GetValue<SizeLegendType>(SizeLegend.TypeProperty, typeof(SizeLegend)); }
			set { SetValue(SizeLegend.TypeProperty, value); }
		}
	}
	/// <summary>
	/// The nested size legend panel is styled as a grid, so its style derives from GridStyle rather
	/// than any legend style.
	/// </summary>
	public class NestedSizeLegendPanelStyle : GridStyle {
		protected override System.Type GetTargetType() {
			return typeof(NestedSizeLegendPanel);
		}
	}
	public class NestedSizeLegendPanelTriggerExtension : GridTriggerExtension { }
	/// <summary>
	/// Adds no properties beyond ControlStyle; only the target type changes.
	/// </summary>
	public class NestedItemPresentationControlStyle : ControlStyle {
		protected override System.Type GetTargetType() {
			return typeof(NestedItemPresentationControl);
		}
	}
	public class NestedItemPresentationControlTriggerExtension : ControlTriggerExtension { }
}
