/*
 * Trigger extension for BarSplitButtonItemLink with the two properties of the matching style, as
 * typed values without _Source twins. It also adds ActAsDropDown, which that style does not
 * expose. All three read through the inherited GetValue with BarSplitButtonItemLink as owner type
 * and write through SetValue.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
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

	public class BarSplitButtonItemLinkTriggerExtension : BarButtonItemLinkTriggerExtension {
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "ItemClickBehaviour")]
		public PopupItemClickBehaviour ItemClickBehaviour { 
			get { return GetValue<PopupItemClickBehaviour>(BarSplitButtonItemLink.ItemClickBehaviourProperty, typeof(BarSplitButtonItemLink)); } 
			set { SetValue(BarSplitButtonItemLink.ItemClickBehaviourProperty, value); } 
		}

		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "UserArrowAlignment")]
		public Nullable<Dock> UserArrowAlignment { 
			get { return GetValue<Nullable<Dock>>(BarSplitButtonItemLink.UserArrowAlignmentProperty, typeof(BarSplitButtonItemLink)); } 
			set { SetValue(BarSplitButtonItemLink.UserArrowAlignmentProperty, value); } 
		}

		/// <summary>
		/// This ActAsDropDown is BarSplitButtonItemLink.ActAsDropDownProperty. It is separate from
		/// BarSplitButtonItem's property of the same name and from the link control's
		/// ActualActAsDropDown.
		/// </summary>
		[DXTypedStyleDescription(typeof(BarSplitButtonItemLink), "ActAsDropDown")]
		public bool ActAsDropDown { 
			get { return GetValue<bool>(BarSplitButtonItemLink.ActAsDropDownProperty, typeof(BarSplitButtonItemLink)); } 
			set { SetValue(BarSplitButtonItemLink.ActAsDropDownProperty, value); } 
		}
	}
}
