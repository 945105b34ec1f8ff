/*
 * Edits a Bootstrap menu at design time. RunDesigner opens a dialog over an items owner for the
 * Menu, and data binding schema items are typed as BootstrapMenuItem. The view type choice is
 * hidden, with the plain menu view as the default. The usual Bootstrap changes apply: theming is
 * off, the Bootstrap assembly is referenced, the ASPxWebControl prefix is registered, the
 * Bootstrap config manager is used and changes go to the shared helper.
 */
using System;

using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

using System.Windows.Forms;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapMenuDesigner : ASPxMenuDesignerBase {
        public override void RunDesigner() {
            // The owner wraps the Menu and the designer host. The toolbar designer derives from
            // this class and overrides this method to use its own owner.
            ItemsEditorOwner editorOwner = new BootstrapMenuItemsOwner(Menu, DesignerHost);
            WrapperEditorForm editor = new WrapperEditorForm(editorOwner);

            ShowDialog(editor);
        }

        protected override Type GetDataBindingSchemaItemType() {
            return typeof(BootstrapMenuItem);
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

        /// <summary>
        /// Hides the view type option, while GetDefaultViewType below returns the Menu view.
        /// </summary>
        public override bool ShowDesignViewType {
            get { return false; }
        }

        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }

        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }

        protected override MenuDesignerViewType GetDefaultViewType() {
            return MenuDesignerViewType.Menu;
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }
}
