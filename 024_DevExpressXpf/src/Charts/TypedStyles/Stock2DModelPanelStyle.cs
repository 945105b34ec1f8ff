/*
 * Style for Stock2DModelPanel over PanelStyle that adds the panel's Elements property. The
 * property is offered as a typed StockElements value and as a MarkupExtension source, both keyed
 * by Stock2DModelPanel.ElementsProperty.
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
using System;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class Stock2DModelPanelStyle : PanelStyle {
        protected override Type GetTargetType() { return typeof(Stock2DModelPanel); }
        /// <summary>
        /// Typed form: GetValue is called with ElementsProperty and Stock2DModelPanel as owner
        /// type, and SetValue writes the same property.
        /// </summary>
        [DXTypedStyleDescription(typeof(Stock2DModelPanel), "Elements")]
        public StockElements Elements { get { return GetValue<StockElements>(Stock2DModelPanel.ElementsProperty, typeof(Stock2DModelPanel)); } set { this.SetValue(Stock2DModelPanel.ElementsProperty, value); } }
        /// <summary>
        /// Same property set through a MarkupExtension, stored by SetSource and read by GetSource_.
        /// </summary>
        [DXTypedStyleDescription(typeof(Stock2DModelPanel), "Elements")]
        public MarkupExtension Elements_Source { get { return GetSource_(Stock2DModelPanel.ElementsProperty); } set { this.SetSource(Stock2DModelPanel.ElementsProperty, value); } }
    }
}
