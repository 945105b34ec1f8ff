/*
 * Reports MediaSlider from GetTargetType on top of SliderStyle; BalanceMediaSliderStyle and
 * VolumeMediaSliderStyle derive from it and override the type once more.
 */
using DevExpress.Xpf.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Controls.TypedStyles {
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class MediaSliderStyle : System.Windows.Controls.TypedStyles.SliderStyle {
		protected override Type GetTargetType() {
			return typeof(MediaSlider);
		}
	} 
}
