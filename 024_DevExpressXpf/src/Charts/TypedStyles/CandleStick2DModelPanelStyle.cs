/*
 * Style for CandleStick2DModelPanel that adds the panel's Elements property to what PanelStyle
 * provides. The property comes in two forms, a typed value and a MarkupExtension source, and both
 * are keyed by CandleStick2DModelPanel.ElementsProperty.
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
    public class CandleStick2DModelPanelStyle : PanelStyle {
        protected override Type GetTargetType() { return typeof(CandleStick2DModelPanel); }
        /// <summary>
        /// Typed form: the getter calls the inherited GetValue with the property and
        /// CandleStick2DModelPanel as owner type, and the setter calls SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(CandleStick2DModelPanel), "Elements")]
        public CandleStickElements Elements { get { return GetValue<CandleStickElements>(CandleStick2DModelPanel.ElementsProperty, typeof(CandleStick2DModelPanel)); } set { this.SetValue(CandleStick2DModelPanel.ElementsProperty, value); } }
        /// <summary>
        /// MarkupExtension form of the same property, stored through SetSource and read through
        /// GetSource_, so XAML can give an extension such as a binding instead of a literal value.
        /// </summary>
        [DXTypedStyleDescription(typeof(CandleStick2DModelPanel), "Elements")]
        public MarkupExtension Elements_Source { get { return GetSource_(CandleStick2DModelPanel.ElementsProperty); } set { this.SetSource(CandleStick2DModelPanel.ElementsProperty, value); } }
    }
}
