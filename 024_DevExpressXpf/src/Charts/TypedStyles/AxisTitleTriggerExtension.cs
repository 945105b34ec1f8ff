/*
 * Trigger-side counterpart of AxisTitleStyle that offers only Alignment. It reads and writes
 * through the inherited GetValue and SetValue, keyed by AxisTitle.AlignmentProperty, and has no
 * markup-extension source member.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisTitleTriggerExtension : AxisElementTitleBaseTriggerExtension {
        [DXTypedStyleDescription(typeof(AxisTitle), "Alignment"), Category("Layout")]
        public TitleAlignment Alignment {
            get { return GetValue<TitleAlignment>(AxisTitle.AlignmentProperty, typeof(AxisTitle)); }
            set { SetValue(AxisTitle.AlignmentProperty, value); }
        }
    }
}
