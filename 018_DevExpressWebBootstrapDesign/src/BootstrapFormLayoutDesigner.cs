/*
 * Supplies the designer for the Bootstrap form layout, plus the editor form and common designer
 * that go with it. The designer keeps the same Bootstrap setup as the chart designers. It opens a
 * dialog whose Items page, like schema-based regeneration, works through
 * BootstrapFormLayoutItemsOwner, so both paths edit items the same way.
 */
using System;
using System.Windows.Forms;
using DevExpress.Web.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapFormLayoutDesigner : ASPxFormLayoutDesigner {
        public override bool IsThemableControl() {
            return false;
        }
        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            this.EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }
        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }
        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }

        /// <summary>
        /// Casts the component to ASPxFormLayout and passes it to the form, which uses the
        /// control's Site as its service provider.
        /// </summary>
        public override void RunDesigner() {
            ShowDialog(new BootstrapFormLayoutDesignerEditorForm((ASPxFormLayout)Component));
        }
        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
        /// <summary>
        /// Regenerating from a schema goes through the Bootstrap items owner, the same owner the
        /// dialog's Items page uses.
        /// </summary>
        protected override void RegenerateSchemaLayoutItems() {
            FormLayoutItemsEditorFrame.RegenerateSchemaLayoutItems(new BootstrapFormLayoutItemsOwner(FormLayout));
        }
    }
    public class BootstrapFormLayoutDesignerEditorForm : LayoutViewDesignerEditorForm {
        public BootstrapFormLayoutDesignerEditorForm(ASPxFormLayout formLayout)
            : base(new BootstrapFormLayoutCommonDesigner(formLayout, ((System.Web.UI.Control)formLayout).Site)) {
        }
    }
    public class BootstrapFormLayoutCommonDesigner : FormLayoutCommonDesigner  {
        public BootstrapFormLayoutCommonDesigner(ASPxFormLayout formLayout, IServiceProvider provider)
            : base(formLayout, provider) {
        }
        protected override void CreateItemsItem() {
            // Replaces the base Items page with one driven by the Bootstrap items owner.
            MainGroup.Add(CreateDesignerItem("Items", "Items", typeof(FormLayoutItemsEditorFrame), FormLayout, ItemsImageIndex, new BootstrapFormLayoutItemsOwner(FormLayout)));
        }
    }
}
