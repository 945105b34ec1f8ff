/*
 * Subclasses DiagramControlTriggerExtension for the master-detail editor and adds nothing but an
 * empty public constructor.
 */
namespace DevExpress.Xpf.DataAccess.Native.Editors.TypedStyles {
    using DevExpress.Xpf.Diagram.TypedStyles;
    public class MasterDetailEditorDiagramControlTriggerExtension : DiagramControlTriggerExtension {
        public MasterDetailEditorDiagramControlTriggerExtension() {}
    }
}
