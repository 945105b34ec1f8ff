/*
 * Typed style for BarSplitButtonItem that adds five dependency properties to the button item
 * style: ActAsDropDown, ArrowAlignment, FirstSectorIndex, ItemClickBehaviour and PopupControl.
 * Each property appears twice. The typed accessor reads through the inherited GetValue with
 * BarSplitButtonItem as owner type and writes through SetValue. The _Source twin stores a
 * MarkupExtension for the same dependency property through GetSource_ and SetSource. The two
 * members of each pair share one DXTypedStyleDescription.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;

	public class BarSplitButtonItemStyle : BarButtonItemStyle {
		protected override Type GetTargetType() { return typeof(BarSplitButtonItem); }

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ActAsDropDown")]
		public bool ActAsDropDown { 
			get { return GetValue<bool>(BarSplitButtonItem.ActAsDropDownProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ActAsDropDownProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ActAsDropDown")]
		public MarkupExtension ActAsDropDown_Source { 
			get { return GetSource_(BarSplitButtonItem.ActAsDropDownProperty); } 
			set { SetSource(BarSplitButtonItem.ActAsDropDownProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ArrowAlignment")]
		public Dock ArrowAlignment { 
			get { return GetValue<Dock>(BarSplitButtonItem.ArrowAlignmentProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ArrowAlignmentProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ArrowAlignment")]
		public MarkupExtension ArrowAlignment_Source { 
			get { return GetSource_(BarSplitButtonItem.ArrowAlignmentProperty); } 
			set { SetSource(BarSplitButtonItem.ArrowAlignmentProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "FirstSectorIndex")]
		public int FirstSectorIndex { 
			get { return GetValue<int>(BarSplitButtonItem.FirstSectorIndexProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.FirstSectorIndexProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "FirstSectorIndex")]
		public MarkupExtension FirstSectorIndex_Source { 
			get { return GetSource_(BarSplitButtonItem.FirstSectorIndexProperty); } 
			set { SetSource(BarSplitButtonItem.FirstSectorIndexProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItem.ItemClickBehaviourProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "ItemClickBehaviour")]
		public MarkupExtension ItemClickBehaviour_Source { 
			get { return GetSource_(BarSplitButtonItem.ItemClickBehaviourProperty); } 
			set { SetSource(BarSplitButtonItem.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "PopupControl")]
		public IPopupControl PopupControl { 
			get { return GetValue<IPopupControl>(BarSplitButtonItem.PopupControlProperty, typeof(BarSplitButtonItem)); } 
			set { SetValue(BarSplitButtonItem.PopupControlProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItem), "PopupControl")]
		public MarkupExtension PopupControl_Source { 
			get { return GetSource_(BarSplitButtonItem.PopupControlProperty); } 
			set { SetSource(BarSplitButtonItem.PopupControlProperty, value); } 
		}
	}
}
