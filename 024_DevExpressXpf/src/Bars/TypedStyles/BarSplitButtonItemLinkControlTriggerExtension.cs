/*
 * Trigger extension for BarSplitButtonItemLinkControl that exposes fifteen dependency properties
 * as typed accessors. Each getter reads through the inherited GetValue with
 * BarSplitButtonItemLinkControl as owner type, and each setter writes through SetValue. The first
 * three match BarSplitButtonItemLinkControlStyle. The other twelve cover the control's arrow and
 * content parts: the actual drop-down and arrow alignment, border states, part positions, the
 * active and pressed flags, and whether content shows in the arrow. There are no _Source twins, so
 * every value here is a plain typed value.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System.ComponentModel;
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

	public class BarSplitButtonItemLinkControlTriggerExtension : BarButtonItemLinkControlTriggerExtension {
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ContentAndArrowLayoutPanelStyle")]
		public Style ContentAndArrowLayoutPanelStyle { 
			get { return GetValue<Style>(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ContentAndArrowLayoutPanelStyleProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ItemPosition")]
		public HorizontalItemPositionType ItemPosition { 
			get { return GetValue<HorizontalItemPositionType>(BarSplitButtonItemLinkControl.ItemPositionProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ItemPositionProperty, value); } 
		}

		/// <summary>
		/// ActualActAsDropDown and ActualArrowAlignment are dependency properties on the link
		/// control. They are distinct from ActAsDropDown and ArrowAlignment on BarSplitButtonItem,
		/// so a trigger on one does not name the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ActualActAsDropDown")]
		public bool ActualActAsDropDown { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.ActualActAsDropDownProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ActualActAsDropDownProperty, value); } 
		}

		/// <summary>
		/// ActualArrowAlignment is a WPF Dock value, one of Left, Top, Right or Bottom; this
		/// accessor applies no check before SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ActualArrowAlignment")]
		public Dock ActualArrowAlignment { 
			get { return GetValue<Dock>(BarSplitButtonItemLinkControl.ActualArrowAlignmentProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ActualArrowAlignmentProperty, value); } 
		}

		/// <summary>
		/// ArrowBorderState and ContentBorderState share the BorderState type but are two
		/// independent dependency properties, one for each part of the split button.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ArrowBorderState")]
		public BorderState ArrowBorderState { 
			get { return GetValue<BorderState>(BarSplitButtonItemLinkControl.ArrowBorderStateProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ArrowBorderStateProperty, value); } 
		}

		/// <summary>
		/// ArrowPartItemPosition and ContentPartItemPosition use the same
		/// HorizontalItemPositionType as ItemPosition above but map to separate dependency
		/// properties, so a trigger on ItemPosition does not match them.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ArrowPartItemPosition")]
		public HorizontalItemPositionType ArrowPartItemPosition { 
			get { return GetValue<HorizontalItemPositionType>(BarSplitButtonItemLinkControl.ArrowPartItemPositionProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ArrowPartItemPositionProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ContentBorderState")]
		public BorderState ContentBorderState { 
			get { return GetValue<BorderState>(BarSplitButtonItemLinkControl.ContentBorderStateProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ContentBorderStateProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ContentPartItemPosition")]
		public HorizontalItemPositionType ContentPartItemPosition { 
			get { return GetValue<HorizontalItemPositionType>(BarSplitButtonItemLinkControl.ContentPartItemPositionProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ContentPartItemPositionProperty, value); } 
		}

		/// <summary>
		/// IsArrowBorderActive and IsContentBorderActive are paired bool flags over separate
		/// dependency properties, and neither is hidden from designers.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "IsArrowBorderActive")]
		public bool IsArrowBorderActive { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.IsArrowBorderActiveProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.IsArrowBorderActiveProperty, value); } 
		}

		/// <summary>
		/// Browsable(false) hides IsArrowPressed from property grids and designers, as it also does
		/// for ShowArrowHotBorder and ShowArrowPressedBorder below. The accessor still works from
		/// XAML or code.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "IsArrowPressed")]
		public bool IsArrowPressed { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.IsArrowPressedProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.IsArrowPressedProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "IsContentBorderActive")]
		public bool IsContentBorderActive { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.IsContentBorderActiveProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.IsContentBorderActiveProperty, value); } 
		}

		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ShowArrowHotBorder")]
		public bool ShowArrowHotBorder { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.ShowArrowHotBorderProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ShowArrowHotBorderProperty, value); } 
		}

		[Browsable(false)]
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ShowArrowPressedBorder")]
		public bool ShowArrowPressedBorder { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.ShowArrowPressedBorderProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ShowArrowPressedBorderProperty, value); } 
		}

		/// <summary>
		/// ShowContentInArrow is a visible bool, unlike ShowArrowHotBorder and
		/// ShowArrowPressedBorder just above, which carry Browsable(false).
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLinkControl), "ShowContentInArrow")]
		public bool ShowContentInArrow { 
			get { return GetValue<bool>(BarSplitButtonItemLinkControl.ShowContentInArrowProperty, typeof(BarSplitButtonItemLinkControl)); } 
			set { SetValue(BarSplitButtonItemLinkControl.ShowContentInArrowProperty, value); } 
		}
	}
}
