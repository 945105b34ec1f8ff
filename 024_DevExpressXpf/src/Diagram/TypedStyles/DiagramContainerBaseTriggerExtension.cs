/*
 * Trigger-extension counterpart of DiagramContainerBaseStyle. It exposes AdjustBoundsBehavior and
 * IsSnapScope as plain typed values through GetValue and SetValue on the same dependency
 * properties. It declares no _Source members, so nothing here accepts a MarkupExtension.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Diagram.Core;
    public class DiagramContainerBaseTriggerExtension : BaseDiagramContainerTriggerExtension {
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "AdjustBoundsBehavior"),
        System.ComponentModel.Category("Behavior")
        ]
        public AdjustBoundaryBehavior AdjustBoundsBehavior {
            // Makes the same call, with owner type DiagramContainerBase, as the matching style
            // getter, so trigger and style address one property key.
            get { return GetValue<AdjustBoundaryBehavior>(DiagramContainerBase.AdjustBoundsBehaviorProperty, typeof(DiagramContainerBase)); }
            set { SetValue(DiagramContainerBase.AdjustBoundsBehaviorProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainerBase), "IsSnapScope"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool IsSnapScope {
            // Keyed by IsSnapScopeProperty, as the style's IsSnapScope is, so a trigger value and
            // a style value target the same property.
            get { return GetValue<bool>(DiagramContainerBase.IsSnapScopeProperty, typeof(DiagramContainerBase)); }
            set { SetValue(DiagramContainerBase.IsSnapScopeProperty, value); }
        }
    }
}
