/*
 * Supports the Bootstrap accordion at design time. The designer opens a dialog whose items editor
 * is built over an accordion-specific owner. Otherwise it reuses the nav bar designer, with these
 * changes: theming is off, the Bootstrap assembly is referenced, the ASPxWebControl tag prefix is
 * registered, the Bootstrap config manager is used and component changes go to a shared helper.
 * The owner class tells the shared nav bar editor which group and item types to create, so the
 * editor yields accordion groups and items.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;

using DevExpress.Utils.UI;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.Windows.Forms;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapAccordionDesigner : DevExpress.Web.Design.ASPxNavBarDesigner { 
        public override void RunDesigner() {
            // The owner gets the NavBar control and the designer host, and the wrapper form hosts
            // its editor in a dialog.
            WrapperEditorForm editor = new WrapperEditorForm(
                new BootstrapAccordionItemsOwner(NavBar, DesignerHost));
            ShowDialog(editor);
        }

        /// <summary>
        /// Data binding schema items are typed as accordion groups, the same type GroupType returns
        /// below.
        /// </summary>
        protected override Type GetDataBindingSchemaItemType() {
            return typeof(BootstrapAccordionGroup);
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

    public class BootstrapAccordionItemsOwner : NavBarItemsOwner {
        public BootstrapAccordionItemsOwner(object component, IServiceProvider provider)
            : base(component, provider) {
        }
        public BootstrapAccordionItemsOwner(DevExpress.Web.Collection items)
            : base(items) {
        }

        #region Members
        /// <summary>
        /// Control-level items and groups both resolve to the accordion group type, while child
        /// items use BootstrapAccordionItem.
        /// </summary>
        protected override Type ControlLevelItemType {
            get { return typeof(BootstrapAccordionGroup); }
        }

        protected override Type GroupType {
            get { return typeof(BootstrapAccordionGroup); }
        }
        protected override Type ItemType {
            get { return typeof(BootstrapAccordionItem); }
        } 
        #endregion
    }
}
