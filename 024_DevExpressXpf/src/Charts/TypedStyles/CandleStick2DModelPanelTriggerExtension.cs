/*
 * Trigger extension over PanelTriggerExtension that adds the CandleStick2DModelPanel Elements
 * property as a typed CandleStickElements value.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.Serialization.TypeConverters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Threading;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class CandleStick2DModelPanelTriggerExtension : PanelTriggerExtension {
        /// <summary>
        /// Unlike CandleStick2DModelPanelStyle, this class declares no Elements_Source counterpart,
        /// so a trigger sets Elements here only as a CandleStickElements value.
        /// </summary>
        [DXTypedStyleDescription(typeof(CandleStick2DModelPanel), "Elements")]
        public CandleStickElements Elements { get { return GetValue<CandleStickElements>(CandleStick2DModelPanel.ElementsProperty, typeof(CandleStick2DModelPanel)); } set { this.SetValue(CandleStick2DModelPanel.ElementsProperty, value); } }
    }
}
