/*
 * Empty subclass of DiagramItemTriggerExtension, serving as the base-container step that
 * DiagramContainerBaseTriggerExtension builds on.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Diagram.Core;
    public class BaseDiagramContainerTriggerExtension : DiagramItemTriggerExtension {
    }
}
