/*
 * Narrows the diagram container style to MasterDetailQueryDiagramContainer by overriding only the
 * target type. Every setter inherited from DiagramContainerStyle then applies to that control.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors.TypedStyles {
    using System;
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    public class MasterDetailQueryDiagramContainerStyle : DevExpress.Xpf.Diagram.TypedStyles.DiagramContainerStyle {
        protected override Type GetTargetType() { return typeof(MasterDetailQueryDiagramContainer); }
    }
}
