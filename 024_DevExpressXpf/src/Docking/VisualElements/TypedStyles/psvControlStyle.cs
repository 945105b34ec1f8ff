/*
 * Points the base ControlStyle at psvControl without adding members, and pairs it with an empty
 * subclass of ControlTriggerExtension for triggers on that control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking.VisualElements;
namespace DevExpress.Xpf.Docking.VisualElements.TypedStyles {
public class psvControlStyle : System.Windows.Controls.TypedStyles.ControlStyle {
    protected override System.Type GetTargetType() {
        return typeof(psvControl);
    }
}
}
namespace DevExpress.Xpf.Docking.VisualElements.TypedStyles {
    public class psvControlTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension {
    }
}
