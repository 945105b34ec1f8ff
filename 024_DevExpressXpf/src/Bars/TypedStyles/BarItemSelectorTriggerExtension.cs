/*
 * Trigger extension exposing the same three BarItemSelector dependency properties as
 * BarItemSelectorStyle, but as typed values only, with no MarkupExtension _Source twins. Each
 * getter hands the dependency property and BarItemSelector as owner type to the inherited
 * GetValue. Each setter passes the value to SetValue, and the class declares no fields.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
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

	public class BarItemSelectorTriggerExtension : BarLinkContainerItemTriggerExtension {
		[DXTypedStyleDescription(typeof(BarItemSelector), "AllowEmptySelection")]
		public bool AllowEmptySelection { 
			get { return GetValue<bool>(BarItemSelector.AllowEmptySelectionProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.AllowEmptySelectionProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "ClearSelectionWhenItemsChanged")]
		public bool ClearSelectionWhenItemsChanged { 
			get { return GetValue<bool>(BarItemSelector.ClearSelectionWhenItemsChangedProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.ClearSelectionWhenItemsChangedProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarItemSelector), "SelectedItem")]
		public object SelectedItem { 
			get { return GetValue<object>(BarItemSelector.SelectedItemProperty, typeof(BarItemSelector)); } 
			set { SetValue(BarItemSelector.SelectedItemProperty, value); } 
		}
	}
}
