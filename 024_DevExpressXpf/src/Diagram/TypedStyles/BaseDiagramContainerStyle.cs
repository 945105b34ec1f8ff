/*
 * Points the inherited DiagramItemStyle setters at BaseDiagramContainer by overriding the target
 * type, and adds no properties of its own.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
    using System;
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Diagram.Core;
    public class BaseDiagramContainerStyle : DiagramItemStyle {
        protected override Type GetTargetType() { return typeof(BaseDiagramContainer); }
    }
}
