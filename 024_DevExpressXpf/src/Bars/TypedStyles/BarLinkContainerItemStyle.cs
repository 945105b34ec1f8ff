/*
 * Typed style for BarLinkContainerItem and the base of the selector and list item styles in this
 * set. It names the target type and adds a hidden "Styles" entry to the serializable property list
 * before the base class adds its own entries. It also exposes seven BarLinkContainerItem
 * dependency properties as typed accessors over the inherited GetValue and SetValue. Unlike the
 * derived styles, it has no _Source twins. Instead, six of the seven descriptions name a
 * per-property converter type through OwnerConverterTypeName.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using DevExpress.Xpf.Core.Native;
	using System.Windows.Ink;
	using System.Windows.Media.Effects;
	using System.Windows.Automation;
	using System.Windows.Threading;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using System.ComponentModel;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Xpf.TypedStyles.Native;

	public class BarLinkContainerItemStyle : BarItemStyle {
		protected override Type GetTargetType() { return typeof(BarLinkContainerItem); }

		/// <summary>
		/// Appends a "Styles" entry marked SerializationVisibility.Hidden to the caller's list and
		/// then lets the base append its entries, so this entry comes before the inherited ones.
		/// </summary>
		protected override void GetSerializableCollection(System.Collections.Generic.IList<SerializablePropertyInfo> properties) {
			properties.Add(new SerializablePropertyInfo("Styles", SerializationVisibility.Hidden));
			base.GetSerializableCollection(properties);
		}

		/// <summary>
		/// ItemLinksSource carries the most metadata in the class: a named owner converter,
		/// LocalOnlySerialization, and a TypeConverter. The TypeConverter lets values written as
		/// text in XAML or a designer be turned into the IEnumerable through
		/// ItemLinksSourceConverter.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemLinksSource", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_ItemLinksSource_Converter))]
		[LocalOnlySerialization]
		[TypeConverter(typeof(DevExpress.Xpf.Bars.Native.ItemLinksSourceConverter))]
		public IEnumerable ItemLinksSource { 
			get { return GetValue<IEnumerable>(BarLinkContainerItem.ItemLinksSourceProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemLinksSourceProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemLinksSourceElementGeneratesUniqueBarItem", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_ItemLinksSourceElementGeneratesUniqueBarItem_Converter))]
		public bool ItemLinksSourceElementGeneratesUniqueBarItem { 
			get { return GetValue<bool>(BarLinkContainerItem.ItemLinksSourceElementGeneratesUniqueBarItemProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemLinksSourceElementGeneratesUniqueBarItemProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemStyle", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_ItemStyle_Converter))]
		public Style ItemStyle { 
			get { return GetValue<Style>(BarLinkContainerItem.ItemStyleProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemStyleProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemTemplate", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_ItemTemplate_Converter))]
		public DataTemplate ItemTemplate { 
			get { return GetValue<DataTemplate>(BarLinkContainerItem.ItemTemplateProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemTemplateProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemTemplateSelector", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_ItemTemplateSelector_Converter))]
		public DataTemplateSelector ItemTemplateSelector { 
			get { return GetValue<DataTemplateSelector>(BarLinkContainerItem.ItemTemplateSelectorProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemTemplateSelectorProperty, value); } 
		}

		/// <summary>
		/// SubItemsCustomGlyphSize is the only property here whose description names no owner
		/// converter.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "SubItemsCustomGlyphSize")]
		public Size SubItemsCustomGlyphSize { 
			get { return GetValue<Size>(BarLinkContainerItem.SubItemsCustomGlyphSizeProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.SubItemsCustomGlyphSizeProperty, value); } 
		}

		/// <summary>
		/// SubItemsGlyphSize takes a GlyphSize, while SubItemsCustomGlyphSize above takes a Size;
		/// they are two separate dependency properties.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "SubItemsGlyphSize", OwnerConverterTypeName = nameof(DevExpress.Xpf.Bars.TypedStyles.Converters.BarLinkContainerItem_SubItemsGlyphSize_Converter))]
		public GlyphSize SubItemsGlyphSize { 
			get { return GetValue<GlyphSize>(BarLinkContainerItem.SubItemsGlyphSizeProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.SubItemsGlyphSizeProperty, value); } 
		}
	}
}
