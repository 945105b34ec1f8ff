/*
 * Typed style and trigger-extension members for the MiniMap control, covering its alignment,
 * interaction switches and viewport template. Each member passes a MiniMap dependency property
 * field and typeof(MiniMap) to the inherited GetValue and SetValue helpers. The style pairs every
 * value property with a MarkupExtension-based _Source member that works through GetSource_ and
 * SetSource. The trigger extension repeats the value properties without _Source members and also
 * exposes Layers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Map.TypedStyles {
	/// <summary>
	/// Derives from MapElementStyle directly, alongside MapLegendBaseStyle rather than below it, so
	/// no legend properties appear here.
	/// </summary>
	public class MiniMapStyle : MapElementStyle {
		protected override System.Type GetTargetType() {
			return typeof(MiniMap);
		}
		/// <summary>
		/// Uses MiniMapAlignment, not the legend's LegendAlignment, and files it under Appearance
		/// instead of Layout.
		/// </summary>
		[Category("Appearance")]
		[DXTypedStyleDescription(typeof(MiniMap), "Alignment")]
		public MiniMapAlignment Alignment {
			get { return GetValue<MiniMapAlignment>(MiniMap.AlignmentProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.AlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "Alignment")]
		[Category("Appearance")]
		public MarkupExtension Alignment_Source {
			get { return GetSource_(MiniMap.AlignmentProperty); }
			set { SetSource(MiniMap.AlignmentProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "Behavior")]
		public MiniMapBehavior Behavior {
			get { return GetValue<MiniMapBehavior>(MiniMap.BehaviorProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.BehaviorProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "Behavior")]
		public MarkupExtension Behavior_Source {
			get { return GetSource_(MiniMap.BehaviorProperty); }
			set { SetSource(MiniMap.BehaviorProperty, value); }
		}
		/// <summary>
		/// EnableScrolling, EnableZooming and SetMapCenterOnClick are plain bools, each stored in
		/// its own MiniMap field and each with a MarkupExtension form.
		/// </summary>
		[DXTypedStyleDescription(typeof(MiniMap), "EnableScrolling")]
		[Category("Behavior")]
		public bool EnableScrolling {
			get { return GetValue<bool>(MiniMap.EnableScrollingProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.EnableScrollingProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "EnableScrolling")]
		public MarkupExtension EnableScrolling_Source {
			get { return GetSource_(MiniMap.EnableScrollingProperty); }
			set { SetSource(MiniMap.EnableScrollingProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "EnableZooming")]
		public bool EnableZooming {
			get { return GetValue<bool>(MiniMap.EnableZoomingProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.EnableZoomingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "EnableZooming")]
		[Category("Behavior")]
		public MarkupExtension EnableZooming_Source {
			get { return GetSource_(MiniMap.EnableZoomingProperty); }
			set { SetSource(MiniMap.EnableZoomingProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "SetMapCenterOnClick")]
		public bool SetMapCenterOnClick {
			get { return GetValue<bool>(MiniMap.SetMapCenterOnClickProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.SetMapCenterOnClickProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "SetMapCenterOnClick")]
		[Category("Behavior")]
		public MarkupExtension SetMapCenterOnClick_Source {
			get { return GetSource_(MiniMap.SetMapCenterOnClickProperty); }
			set { SetSource(MiniMap.SetMapCenterOnClickProperty, value); }
		}
		/// <summary>
		/// The viewport's DataTemplate comes from MiniMap.ViewportTemplateProperty; its _Source
		/// form allows a markup extension in place of a literal template.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(MiniMap), "ViewportTemplate")]
		public DataTemplate ViewportTemplate {
			get { return GetValue<DataTemplate>(MiniMap.ViewportTemplateProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.ViewportTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "ViewportTemplate")]
		[Category("Presentation")]
		public MarkupExtension ViewportTemplate_Source {
			get { return GetSource_(MiniMap.ViewportTemplateProperty); }
			set { SetSource(MiniMap.ViewportTemplateProperty, value); }
		}
	}
	/// <summary>
	/// Has the same six value properties as MiniMapStyle with identical field and owner-type
	/// arguments, plus Layers.
	/// </summary>
	public class MiniMapTriggerExtension : MapElementTriggerExtension {
		[DXTypedStyleDescription(typeof(MiniMap), "Alignment")]
		[Category("Appearance")]
		public MiniMapAlignment Alignment {
			get { return GetValue<MiniMapAlignment>(MiniMap.AlignmentProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.AlignmentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "Behavior")]
		[Category("Behavior")]
		public MiniMapBehavior Behavior {
			get { return GetValue<MiniMapBehavior>(MiniMap.BehaviorProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.BehaviorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "EnableScrolling")]
		[Category("Behavior")]
		public bool EnableScrolling {
			get { return GetValue<bool>(MiniMap.EnableScrollingProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.EnableScrollingProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MiniMap), "EnableZooming")]
		public bool EnableZooming {
			get { return GetValue<bool>(MiniMap.EnableZoomingProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.EnableZoomingProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "SetMapCenterOnClick")]
		[Category("Behavior")]
		public bool SetMapCenterOnClick {
			get { return GetValue<bool>(MiniMap.SetMapCenterOnClickProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.SetMapCenterOnClickProperty, value); }
		}
		[DXTypedStyleDescription(typeof(MiniMap), "ViewportTemplate")]
		[Category("Presentation")]
		public DataTemplate ViewportTemplate {
			get { return GetValue<DataTemplate>(MiniMap.ViewportTemplateProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.ViewportTemplateProperty, value); }
		}
		/// <summary>
		/// Reads MiniMap.LayersProperty as a MiniMapLayerCollection. It is the only member in this
		/// file without a matching property on MiniMapStyle.
		/// </summary>
		[DXTypedStyleDescription(typeof(MiniMap), "Layers")]
		[Category("Data")]
		public MiniMapLayerCollection Layers {
			get { return GetValue<MiniMapLayerCollection>(MiniMap.LayersProperty, typeof(MiniMap)); }
			set { SetValue(MiniMap.LayersProperty, value); }
		}
	}
}
