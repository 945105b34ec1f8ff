/*
 * Adds nothing to TitleBaseStyle except reporting LegendTitle as its target type.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class LegendTitleStyle : TitleBaseStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.LegendTitle); }
	}
}
