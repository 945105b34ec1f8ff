/*
 * Retargets BaseLayoutItemStyle to FixedItem and declares an empty trigger class that serves as
 * the common parent of the empty-space, label, splitter and separator triggers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class FixedItemStyle : BaseLayoutItemStyle {
    protected override System.Type GetTargetType() {
        return typeof(FixedItem);
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class FixedItemTriggerExtension : BaseLayoutItemTriggerExtension {
    }
}
