/*
 * Typed style for BarSplitButtonItemLinkControl that adds three dependency properties to the
 * button link control style: ContentAndArrowLayoutPanelStyle, ItemClickBehaviour and ItemPosition.
 * Each comes as a typed accessor over the inherited GetValue and SetValue. Each also has a _Source
 * twin that stores a MarkupExtension for the same dependency property through GetSource_ and
 * SetSource. The matching trigger extension exposes these three plus twelve more properties that
 * this style does not.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;

	public class BarSplitButtonItemLinkControlStyle : BarButtonItemLinkControlStyle {
		protected override Type GetTargetType() { return typeof(BarSplitButtonItemLinkControl); }

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ContentAndArrowLayoutPanelStyle")]
		public Style ContentAndArrowLayoutPanelStyle { 
			get { return GetValue<Style>(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ContentAndArrowLayoutPanelStyle")]
		public MarkupExtension ContentAndArrowLayoutPanelStyle_Source { 
			get { return GetSource_(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty); } 
			set { SetSource(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemClickBehaviour")]
		public MarkupExtension ItemClickBehaviour_Source { 
			get { return GetSource_(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty); } 
			set { SetSource(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemPosition")]
		public HorizontalItemPositionType ItemPosition { 
			get { return GetValue<HorizontalItemPositionType>(BarSplitButtonItemLinkControl.ItemPositionProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ItemPositionProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemPosition")]
		public MarkupExtension ItemPosition_Source { 
			get { return GetSource_(BarSplitButtonItemLinkControl.ItemPositionProperty); } 
			set { SetSource(BarSplitButtonItemLinkControl.ItemPositionProperty, value); } 
		}
	}
}
