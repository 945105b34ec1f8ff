/*
 * Exposes the single AxesSource dependency property of AxisElementsRenderControlBase to typed
 * styles and triggers. The style class reads and writes it, plus a MarkupExtension twin, through
 * the inherited accessors; the trigger extension offers the typed property alone.
 */
using System;
using DevExpress.Xpf.Charts.Native;
using System.Windows;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class AxisElementsRenderControlBaseStyle : ChartElementBaseStyle {
		/// <summary>
		/// Returns AxisElementsRenderControlBase. This style derives from ChartElementBaseStyle,
		/// not from ChartElementStyle as AxisBaseStyle does.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(AxisElementsRenderControlBase);
		}
		#region AxesSource
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisElementsRenderControlBase), "AxesSource")]
		[System.ComponentModel.Browsable(false)]
		public DevExpress.Xpf.Charts.Native.IAxesSource AxesSource {
			// Takes an IAxesSource from the Native namespace and is hidden by Browsable(false).
			// Both members of the pair address AxisElementsRenderControlBase.AxesSourceProperty,
			// and the read passes typeof(AxisElementsRenderControlBase).
			get { return GetValue<IAxesSource>(AxisElementsRenderControlBase.AxesSourceProperty, typeof(AxisElementsRenderControlBase)); }
			set { SetValue(AxisElementsRenderControlBase.AxesSourceProperty, value); }
		}
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisElementsRenderControlBase), "AxesSource")]
		public System.Windows.Markup.MarkupExtension AxesSource_Source {
			get { return GetSource_(AxisElementsRenderControlBase.AxesSourceProperty); }
			set { SetSource(AxisElementsRenderControlBase.AxesSourceProperty, value); }
		}
		#endregion
	}
	public class AxisElementsRenderControlBaseTriggerExtension : ChartElementBaseTriggerExtension {
		#region AxesSource
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisElementsRenderControlBase), "AxesSource")]
		[System.ComponentModel.Browsable(false)]
		public DevExpress.Xpf.Charts.Native.IAxesSource AxesSource {
			get { return GetValue<IAxesSource>(AxisElementsRenderControlBase.AxesSourceProperty, typeof(AxisElementsRenderControlBase)); }
			set { SetValue(AxisElementsRenderControlBase.AxesSourceProperty, value); }
		}
		#endregion
	}
}
