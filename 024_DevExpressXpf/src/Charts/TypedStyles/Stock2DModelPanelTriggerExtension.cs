/*
 * Trigger extension over PanelTriggerExtension that adds the Stock2DModelPanel Elements property
 * as a typed StockElements value.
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
    public class Stock2DModelPanelTriggerExtension : PanelTriggerExtension {
        /// <summary>
        /// No Elements_Source counterpart is declared here, unlike in Stock2DModelPanelStyle, so
        /// this property takes a StockElements value.
        /// </summary>
        [DXTypedStyleDescription(typeof(Stock2DModelPanel), "Elements")]
        public StockElements Elements { get { return GetValue<StockElements>(Stock2DModelPanel.ElementsProperty, typeof(Stock2DModelPanel)); } set { this.SetValue(Stock2DModelPanel.ElementsProperty, value); } }
    }
}
