/*
 * Trigger extension over CustomModelControlTriggerExtension that exposes the same three
 * CustomStockModelControl templates as CustomStockModelControlStyle: center, close and open line.
 * It offers them only in the typed DataTemplate form, because no _Source accessors are declared
 * here.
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
    public class CustomStockModelControlTriggerExtension : CustomModelControlTriggerExtension {
        /// <summary>
        /// Reads through the inherited GetValue&lt;DataTemplate&gt; with CenterLineTemplateProperty
        /// and its owner type, and writes through SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CenterLineTemplate")]
        [System.ComponentModel.Category("Presentation")]
        public DataTemplate CenterLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.CenterLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.CenterLineTemplateProperty, value); } }
        /// <summary>
        /// CloseLineTemplateProperty, wired the same way as CenterLineTemplate.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CloseLineTemplate")]
        public DataTemplate CloseLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.CloseLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.CloseLineTemplateProperty, value); } }
        /// <summary>
        /// OpenLineTemplateProperty, wired the same way as CenterLineTemplate.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "OpenLineTemplate")]
        public DataTemplate OpenLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.OpenLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.OpenLineTemplateProperty, value); } }
    }
}
