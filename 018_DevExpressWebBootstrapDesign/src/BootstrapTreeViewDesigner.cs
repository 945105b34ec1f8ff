/*
 * Adapts the tree view designer to the Bootstrap tree view. RunDesigner opens a dialog over a node
 * owner that edits the Nodes hierarchy as BootstrapTreeViewNode items, and data binding schema
 * items use the same node type. It also turns theming off, references the Bootstrap assembly,
 * registers the ASPxWebControl prefix, uses the Bootstrap config manager and forwards changes to
 * the shared helper.
 */
using System;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;
using DevExpress.Utils;

using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {

    public class BootstrapTreeViewDesigner : ASPxTreeViewDesigner {

        public override void RunDesigner() {
            // The owner takes the TreeView and the designer host and exposes its Nodes as a
            // hierarchy of BootstrapTreeViewNode.
            ItemsEditorOwner editorOwner = new BootstrapTreeViewNodesOwner(TreeView, DesignerHost);
            WrapperEditorForm editor = new WrapperEditorForm(editorOwner);
            ShowDialog(editor);
        }

        protected override Type GetDataBindingSchemaItemType() {
            return typeof(BootstrapTreeViewNode);
        }

        #region IHtml32ControlDesigner Members

        public override bool IsThemableControl() {
            return false;
        }

        #endregion
        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }

        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }

        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }

    public class BootstrapTreeViewNodesOwner : HierarchicalItemOwner<BootstrapTreeViewNode> {
        /// <summary>
        /// Casts the control to ASPxTreeView to reach Nodes, so it must be a tree view or derive
        /// from one.
        /// </summary>
        public BootstrapTreeViewNodesOwner(object control, IServiceProvider provider)
            : base(control, provider, ((ASPxTreeView)control).Nodes) {
        }
        public BootstrapTreeViewNodesOwner(MenuItemCollection items)
            : base(items) {
        }
    }
}
