/*
 * Typed style for BarSplitButtonItemLink that adds ItemClickBehaviour and UserArrowAlignment to
 * the button link style. Each is a typed accessor over the inherited GetValue and SetValue, and
 * each has a _Source twin that holds a MarkupExtension for the same dependency property.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;

	public class BarSplitButtonItemLinkStyle : BarButtonItemLinkStyle {
		protected override Type GetTargetType() { return typeof(BarSplitButtonItemLink); }

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItemLink.ItemClickBehaviourProperty, typeof(BarSplitButtonItemLink)); } 
			set { SetValue(BarSplitButtonItemLink.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "ItemClickBehaviour")]
		public MarkupExtension ItemClickBehaviour_Source { 
			get { return GetSource_(BarSplitButtonItemLink.ItemClickBehaviourProperty); } 
			set { SetSource(BarSplitButtonItemLink.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "UserArrowAlignment")]
		public Nullable<Dock> UserArrowAlignment { 
			get { return GetValue<Nullable<Dock>>(BarSplitButtonItemLink.UserArrowAlignmentProperty, typeof(BarSplitButtonItemLink)); } 
			set { SetValue(BarSplitButtonItemLink.UserArrowAlignmentProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "UserArrowAlignment")]
		public MarkupExtension UserArrowAlignment_Source { 
			get { return GetSource_(BarSplitButtonItemLink.UserArrowAlignmentProperty); } 
			set { SetSource(BarSplitButtonItemLink.UserArrowAlignmentProperty, value); } 
		}
	}
}
