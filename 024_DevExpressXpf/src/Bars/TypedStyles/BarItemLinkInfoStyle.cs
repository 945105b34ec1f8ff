/*
 * Exposes the dependency properties of BarItemLinkInfo as typed C# properties on a style class, so
 * each one can be set by name with its real type. Every property forwards to inherited helpers,
 * keyed by the matching static property field of BarItemLinkInfo. Each value property has a
 * _Source twin that writes the same key with a MarkupExtension instead of a plain value.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    public class BarItemLinkInfoStyle : System.Windows.Controls.TypedStyles.ContentPresenterStyle {
        /// <summary>
        /// Replaces the inherited target type with BarItemLinkInfo, the type whose property fields
        /// all the members below use as keys.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Bars.BarItemLinkInfo);
        }
        /// <summary>
        /// The getter passes the owning type along with the key, while the setter passes only the
        /// key and the value. The Index and IsRemoved pairs follow the same pattern.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Altitude")]
        public int Altitude { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty, value); } }
        /// <summary>
        /// Shares AltitudeProperty with Altitude, so both members address one key. Reading goes
        /// through GetSource_ rather than GetValue.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Altitude")]
        public System.Windows.Markup.MarkupExtension Altitude_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Index")]
        public int Index { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Index")]
        public System.Windows.Markup.MarkupExtension Index_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "IsRemoved")]
        public bool IsRemoved { get { return GetValue<bool>(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "IsRemoved")]
        public System.Windows.Markup.MarkupExtension IsRemoved_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty, value); } }
    }
}
