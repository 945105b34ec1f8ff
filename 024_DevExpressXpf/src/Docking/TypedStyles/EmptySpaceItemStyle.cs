/*
 * Targets EmptySpaceItem by reusing FixedItemStyle and overriding only GetTargetType; the trigger
 * extension adds nothing beyond FixedItemTriggerExtension.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class EmptySpaceItemStyle : FixedItemStyle {
    protected override System.Type GetTargetType() {
        return typeof(EmptySpaceItem);
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class EmptySpaceItemTriggerExtension : FixedItemTriggerExtension {
    }
}
