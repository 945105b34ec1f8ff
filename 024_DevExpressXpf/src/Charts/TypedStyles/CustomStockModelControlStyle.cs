/*
 * Style for CustomStockModelControl built on CustomModelControlStyle. It exposes three
 * DataTemplate properties of the control: the center line, close line and open line templates.
 * Each comes as a pair, a typed DataTemplate accessor and a matching _Source accessor taking a
 * MarkupExtension, and both members of a pair are keyed by the same dependency property. XAML can
 * therefore give either a template instance or an extension that yields one. All six accessors sit
 * in the "Presentation" category.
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
    public class CustomStockModelControlStyle : CustomModelControlStyle {
        /// <summary>
        /// Returns CustomStockModelControl as the style's target type, replacing the base class's
        /// choice.
        /// </summary>
        protected override Type GetTargetType() { return typeof(CustomStockModelControl); }
        /// <summary>
        /// Typed accessor for CenterLineTemplateProperty; the getter passes CustomStockModelControl
        /// as owner type to the inherited GetValue.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CenterLineTemplate")]
        public DataTemplate CenterLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.CenterLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.CenterLineTemplateProperty, value); } }
        /// <summary>
        /// MarkupExtension form of CenterLineTemplateProperty, written with SetSource and read with
        /// GetSource_ instead of SetValue and GetValue.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CenterLineTemplate")]
        public MarkupExtension CenterLineTemplate_Source { get { return GetSource_(CustomStockModelControl.CenterLineTemplateProperty); } set { this.SetSource(CustomStockModelControl.CenterLineTemplateProperty, value); } }
        /// <summary>
        /// Value form of CloseLineTemplateProperty, following the same pattern as
        /// CenterLineTemplate.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CloseLineTemplate")]
        [System.ComponentModel.Category("Presentation")]
        public DataTemplate CloseLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.CloseLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.CloseLineTemplateProperty, value); } }
        /// <summary>
        /// MarkupExtension form of CloseLineTemplateProperty, routed through SetSource and
        /// GetSource_.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "CloseLineTemplate")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension CloseLineTemplate_Source { get { return GetSource_(CustomStockModelControl.CloseLineTemplateProperty); } set { this.SetSource(CustomStockModelControl.CloseLineTemplateProperty, value); } }
        /// <summary>
        /// Value form of OpenLineTemplateProperty, read and written like the other two templates.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "OpenLineTemplate")]
        public DataTemplate OpenLineTemplate { get { return GetValue<DataTemplate>(CustomStockModelControl.OpenLineTemplateProperty, typeof(CustomStockModelControl)); } set { this.SetValue(CustomStockModelControl.OpenLineTemplateProperty, value); } }
        /// <summary>
        /// MarkupExtension form of OpenLineTemplateProperty, keyed by the same property as
        /// OpenLineTemplate.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(CustomStockModelControl), "OpenLineTemplate")]
        public MarkupExtension OpenLineTemplate_Source { get { return GetSource_(CustomStockModelControl.OpenLineTemplateProperty); } set { this.SetSource(CustomStockModelControl.OpenLineTemplateProperty, value); } }
    }
}
