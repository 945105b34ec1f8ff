/*
 * Designs the Bootstrap toolbar by building on the Bootstrap menu designer. It changes only the
 * items editor owner and the data binding item type. The owner defines a two-level item model:
 * toolbar items at the top and toolbar menu items beneath them. It also gives the display names
 * the editor uses for each type.
 */
using System;

using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Internal;
using DevExpress.Web.Bootstrap.Internal;
using DevExpress.Web.Design;

using System.Windows.Forms;
using System.ComponentModel.Design;
using DevExpress.Web.Design.Internal;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapToolbarDesigner : BootstrapMenuDesigner {
        public override void RunDesigner() {
            ItemsEditorOwner editorOwner = new BootstrapToolbarItemsOwner(Menu, DesignerHost);
            WrapperEditorForm editor = new WrapperEditorForm(editorOwner);

            ShowDialog(editor);
        }

        protected override Type GetDataBindingSchemaItemType() {
            return typeof(BootstrapToolbarItem);
        }
    }

    public class BootstrapToolbarItemsOwner : MultiLevelItemsOwner {
        #region ctors
        /// <summary>
        /// Casts the control to BootstrapToolbar to reach its Items, so a control of any other type
        /// throws here.
        /// </summary>
        public BootstrapToolbarItemsOwner(object control, IServiceProvider provider)
            : base(control, "Items", provider, ((BootstrapToolbar)control).Items) {
        }
        public BootstrapToolbarItemsOwner(BootstrapToolbarItemCollection items)
            : base(items) {
        }
        #endregion

        protected override void FillItemTypes() {
            AddItemType(typeof(BootstrapToolbarItem), "Item", String.Empty);
            AddItemType(typeof(BootstrapToolbarMenuItem), "Menu Item", String.Empty);
        }

        /// <summary>
        /// Picks the child type from the parent. No parent or the root item gives
        /// BootstrapToolbarItem. A toolbar item or menu item parent gives BootstrapToolbarMenuItem,
        /// so every deeper level holds menu items. Any other parent gives null. Types are compared
        /// exactly, so subclasses do not match.
        /// </summary>
        protected override Type GetItemTypeByParent(IDesignTimeCollectionItem parentItem) {
            if (parentItem == null || parentItem.GetType() == typeof(BootstrapToolbarRootItem))
                return typeof(BootstrapToolbarItem);
            if (parentItem.GetType() == typeof(BootstrapToolbarItem) || parentItem.GetType() == typeof(BootstrapToolbarMenuItem))
                return typeof(BootstrapToolbarMenuItem);
            return null;
        }

        protected override string GetItemName(Type itemType) {
            if (itemType == typeof(BootstrapToolbarItem))
                return "Item";
            if (itemType == typeof(BootstrapToolbarMenuItem))
                return "Menu Item";
            return null;
        }

        protected override Type ControlLevelItemType {
            get { return typeof(BootstrapToolbarItem); }
        }
    }
}
