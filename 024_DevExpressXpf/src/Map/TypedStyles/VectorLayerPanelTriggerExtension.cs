/*
 * Empty subclass of PanelTriggerExtension in this namespace; it adds, overrides and stores
 * nothing, so all members come from the base.
 */
using DevExpress.Xpf.TypedStyles;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class VectorLayerPanelTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension {
    }
}
