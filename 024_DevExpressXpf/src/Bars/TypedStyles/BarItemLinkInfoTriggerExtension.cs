/*
 * Trigger-side counterpart of the BarItemLinkInfo style: typed properties keyed by the static
 * property fields of BarItemLinkInfo and forwarded to the inherited GetValue and SetValue helpers.
 * Unlike the style class, it has no _Source twins and does not override the target type. It also
 * adds ContentDesiredSize.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    public class BarItemLinkInfoTriggerExtension : System.Windows.Controls.TypedStyles.ContentPresenterTriggerExtension {
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Altitude")]
        public int Altitude { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.AltitudeProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "Index")]
        public int Index { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.IndexProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "IsRemoved")]
        public bool IsRemoved { get { return GetValue<bool>(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.IsRemovedProperty, value); } }
        /// <summary>
        /// Has no counterpart on the style class. Its key comes from BarItemLinkInfo like the three
        /// properties above, and its value is a WPF Size rather than a number or flag.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkInfo), "ContentDesiredSize")]
        public System.Windows.Size ContentDesiredSize { get { return GetValue<System.Windows.Size>(DevExpress.Xpf.Bars.BarItemLinkInfo.ContentDesiredSizeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkInfo)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkInfo.ContentDesiredSizeProperty, value); } }
    }
}
