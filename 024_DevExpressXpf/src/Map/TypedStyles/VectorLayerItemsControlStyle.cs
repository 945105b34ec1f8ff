/*
 * Typed style for VectorLayerItemsControl; it overrides only GetTargetType, so every settable
 * member comes from ItemsControlStyle.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class VectorLayerItemsControlStyle : System.Windows.Controls.TypedStyles.ItemsControlStyle {
        protected override Type GetTargetType() { return typeof(VectorLayerItemsControl); }
    }
}
