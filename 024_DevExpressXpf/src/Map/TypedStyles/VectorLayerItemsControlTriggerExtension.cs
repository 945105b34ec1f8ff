/*
 * Empty subclass of ItemsControlTriggerExtension in the Map typed-styles namespace; every member
 * it has is inherited unchanged.
 */
using DevExpress.Xpf.TypedStyles;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map.TypedStyles {
    public class VectorLayerItemsControlTriggerExtension : System.Windows.Controls.TypedStyles.ItemsControlTriggerExtension {
    }
}
