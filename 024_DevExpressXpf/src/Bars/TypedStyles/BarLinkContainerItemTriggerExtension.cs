/*
 * Trigger extension for BarLinkContainerItem that exposes the same seven dependency properties as
 * BarLinkContainerItemStyle. Each getter reads through the inherited GetValue with
 * BarLinkContainerItem as owner type, and each setter writes through SetValue. Its attributes are
 * leaner than the style's: no description carries OwnerConverterTypeName, and ItemLinksSource has
 * neither LocalOnlySerialization nor the ItemLinksSourceConverter TypeConverter.
 * BarListItemTriggerExtension and BarItemSelectorTriggerExtension derive from it.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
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
	using DevExpress.Xpf.TypedStyles;

	public class BarLinkContainerItemTriggerExtension : BarItemTriggerExtension {
		/// <summary>
		/// ItemLinksSource is typed IEnumerable, so any enumerable can be assigned, and this
		/// accessor only forwards it to SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemLinksSource")]
		public IEnumerable ItemLinksSource { 
			get { return GetValue<IEnumerable>(BarLinkContainerItem.ItemLinksSourceProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemLinksSourceProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemLinksSourceElementGeneratesUniqueBarItem")]
		public bool ItemLinksSourceElementGeneratesUniqueBarItem { 
			get { return GetValue<bool>(BarLinkContainerItem.ItemLinksSourceElementGeneratesUniqueBarItemProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemLinksSourceElementGeneratesUniqueBarItemProperty, value); } 
		}

		/// <summary>
		/// ItemStyle, ItemTemplate and ItemTemplateSelector take the standard WPF Style,
		/// DataTemplate and DataTemplateSelector objects and hand them to SetValue as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemStyle")]
		public Style ItemStyle { 
			get { return GetValue<Style>(BarLinkContainerItem.ItemStyleProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemStyleProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemTemplate")]
		public DataTemplate ItemTemplate { 
			get { return GetValue<DataTemplate>(BarLinkContainerItem.ItemTemplateProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemTemplateProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "ItemTemplateSelector")]
		public DataTemplateSelector ItemTemplateSelector { 
			get { return GetValue<DataTemplateSelector>(BarLinkContainerItem.ItemTemplateSelectorProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.ItemTemplateSelectorProperty, value); } 
		}

		/// <summary>
		/// SubItemsCustomGlyphSize takes a System.Windows.Size and SubItemsGlyphSize takes a
		/// GlyphSize; they map to two distinct dependency properties on BarLinkContainerItem.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "SubItemsCustomGlyphSize")]
		public Size SubItemsCustomGlyphSize { 
			get { return GetValue<Size>(BarLinkContainerItem.SubItemsCustomGlyphSizeProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.SubItemsCustomGlyphSizeProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarLinkContainerItem), "SubItemsGlyphSize")]
		public GlyphSize SubItemsGlyphSize { 
			get { return GetValue<GlyphSize>(BarLinkContainerItem.SubItemsGlyphSizeProperty, typeof(BarLinkContainerItem)); } 
			set { SetValue(BarLinkContainerItem.SubItemsGlyphSizeProperty, value); } 
		}
	}
}
