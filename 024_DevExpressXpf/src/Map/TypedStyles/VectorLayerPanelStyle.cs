/*
 * Typed style for VectorLayerPanel; it overrides only GetTargetType, so its settable members are
 * exactly those PanelStyle already provides.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class VectorLayerPanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
        protected override Type GetTargetType() { return typeof(VectorLayerPanel); }
    }
}
