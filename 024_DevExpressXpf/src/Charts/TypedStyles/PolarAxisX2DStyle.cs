/*
 * Overrides GetTargetType to return PolarAxisX2D; the style and its trigger extension add no
 * properties.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.Windows;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class PolarAxisX2DStyle : CircularAxisX2DStyle {
		protected override Type GetTargetType() { return typeof(PolarAxisX2D); }
	}
	public class PolarAxisX2DTriggerExtension : CircularAxisX2DTriggerExtension {
	}
}
