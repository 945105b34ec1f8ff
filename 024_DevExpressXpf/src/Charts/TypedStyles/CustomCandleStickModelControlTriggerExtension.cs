/*
 * Trigger extension over CustomModelControlTriggerExtension that exposes four DataTemplate
 * properties of CustomCandleStickModelControl: bottom stick, candle, inverted candle and top stick
 * templates. Each property is a thin wrapper. The getter calls the inherited
 * GetValue<DataTemplate> with the control's dependency property and owner type, and the setter
 * calls SetValue with the same property. No MarkupExtension source forms are declared, and all
 * four properties sit in the "Common" property-browser category.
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
    public class CustomCandleStickModelControlTriggerExtension : CustomModelControlTriggerExtension {
        /// <summary>
        /// Wraps BottomStickTemplateProperty; the setter hands any value, null included, straight
        /// to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomCandleStickModelControl), "BottomStickTemplate")]
        [System.ComponentModel.Category("Common")]
        public DataTemplate BottomStickTemplate { get { return GetValue<DataTemplate>(CustomCandleStickModelControl.BottomStickTemplateProperty, typeof(CustomCandleStickModelControl)); } set { this.SetValue(CustomCandleStickModelControl.BottomStickTemplateProperty, value); } }
        /// <summary>
        /// Wraps CandleTemplateProperty; the DXTypedStyleDescription attribute names the owning
        /// control and the property name.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomCandleStickModelControl), "CandleTemplate")]
        [System.ComponentModel.Category("Common")]
        public DataTemplate CandleTemplate { get { return GetValue<DataTemplate>(CustomCandleStickModelControl.CandleTemplateProperty, typeof(CustomCandleStickModelControl)); } set { this.SetValue(CustomCandleStickModelControl.CandleTemplateProperty, value); } }
        /// <summary>
        /// Wraps InvertedCandleTemplateProperty, which is a separate dependency property from
        /// CandleTemplateProperty, so each template is set on its own.
        /// </summary>
        [System.ComponentModel.Category("Common")]
        [DXTypedStyleDescription(typeof(CustomCandleStickModelControl), "InvertedCandleTemplate")]
        public DataTemplate InvertedCandleTemplate { get { return GetValue<DataTemplate>(CustomCandleStickModelControl.InvertedCandleTemplateProperty, typeof(CustomCandleStickModelControl)); } set { this.SetValue(CustomCandleStickModelControl.InvertedCandleTemplateProperty, value); } }
        /// <summary>
        /// Wraps TopStickTemplateProperty in the same way as BottomStickTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomCandleStickModelControl), "TopStickTemplate")]
        [System.ComponentModel.Category("Common")]
        public DataTemplate TopStickTemplate { get { return GetValue<DataTemplate>(CustomCandleStickModelControl.TopStickTemplateProperty, typeof(CustomCandleStickModelControl)); } set { this.SetValue(CustomCandleStickModelControl.TopStickTemplateProperty, value); } }
    }
}
