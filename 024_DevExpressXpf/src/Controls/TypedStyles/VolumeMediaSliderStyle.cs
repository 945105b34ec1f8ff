/*
 * Returns VolumeMediaSlider from GetTargetType and otherwise inherits every slider member of
 * MediaSliderStyle unchanged.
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
	public class VolumeMediaSliderStyle : MediaSliderStyle {
		/// <summary>
		/// Replaces MediaSliderStyle's MediaSlider with VolumeMediaSlider as the reported type.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(VolumeMediaSlider);
		}
	} 
}
