/*
 * Typed style for BarItemSelector that names it as the target type and exposes three of its
 * dependency properties: AllowEmptySelection, ClearSelectionWhenItemsChanged and SelectedItem.
 * Each property appears twice. The typed accessor reads through the inherited GetValue, given the
 * dependency property and BarItemSelector as owner type, and writes through SetValue. The _Source
 * twin reads and writes a MarkupExtension for the same dependency property through GetSource_ and
 * SetSource. Both members of a pair carry the same DXTypedStyleDescription.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows.Markup;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;

	public class BarItemSelectorStyle : BarLinkContainerItemStyle {
		protected override Type GetTargetType() { return typeof(BarItemSelector); }

		[DXTypedStyleDescription(typeof(BarItemSelector), "AllowEmptySelection")]
		public bool AllowEmptySelection { 
			get { return GetValue<bool>(BarItemSelector.AllowEmptySelectionProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.AllowEmptySelectionProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "AllowEmptySelection")]
		public MarkupExtension AllowEmptySelection_Source { 
			get { return GetSource_(BarItemSelector.AllowEmptySelectionProperty); } 
			set { SetSource(BarItemSelector.AllowEmptySelectionProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "ClearSelectionWhenItemsChanged")]
		public bool ClearSelectionWhenItemsChanged { 
			get { return GetValue<bool>(BarItemSelector.ClearSelectionWhenItemsChangedProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.ClearSelectionWhenItemsChangedProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "ClearSelectionWhenItemsChanged")]
		public MarkupExtension ClearSelectionWhenItemsChanged_Source { 
			get { return GetSource_(BarItemSelector.ClearSelectionWhenItemsChangedProperty); } 
			set { SetSource(BarItemSelector.ClearSelectionWhenItemsChangedProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "SelectedItem")]
		public object SelectedItem { 
			// SelectedItem is typed object, so this accessor passes any value, null included,
			// straight to SetValue without a check.
			get { return GetValue<object>(BarItemSelector.SelectedItemProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.SelectedItemProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "SelectedItem")]
		public MarkupExtension SelectedItem_Source { 
			get { return GetSource_(BarItemSelector.SelectedItemProperty); } 
			set { SetSource(BarItemSelector.SelectedItemProperty, value); } 
		}
	}
}
