/*
 * Trigger extension for BarSplitButtonItem that offers the same five dependency properties as
 * BarSplitButtonItemStyle: ActAsDropDown, ArrowAlignment, FirstSectorIndex, ItemClickBehaviour and
 * PopupControl. They are typed values only, without _Source twins. Each getter reads through the
 * inherited GetValue with BarSplitButtonItem as owner type, each setter writes through SetValue,
 * and the class declares no fields.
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

	public class BarSplitButtonItemTriggerExtension : BarButtonItemTriggerExtension {
		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ActAsDropDown")]
		public bool ActAsDropDown { 
			get { return GetValue<bool>(BarSplitButtonItem.ActAsDropDownProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ActAsDropDownProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ArrowAlignment")]
		public Dock ArrowAlignment { 
			get { return GetValue<Dock>(BarSplitButtonItem.ArrowAlignmentProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ArrowAlignmentProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "FirstSectorIndex")]
		public int FirstSectorIndex { 
			get { return GetValue<int>(BarSplitButtonItem.FirstSectorIndexProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.FirstSectorIndexProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItem.ItemClickBehaviourProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "PopupControl")]
		public IPopupControl PopupControl { 
			get { return GetValue<IPopupControl>(BarSplitButtonItem.PopupControlProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.PopupControlProperty, value); } 
		}
	}
}
