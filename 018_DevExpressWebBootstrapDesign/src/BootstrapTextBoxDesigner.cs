/*
 * Adapts the text box designer to the Bootstrap text box. It reports the control as not themable,
 * adds the Bootstrap assembly reference after the base references, registers the ASPxWebControl
 * tag prefix, builds a Bootstrap config manager and sends component changes to the shared
 * Bootstrap helper.
 */
using System;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;


using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.Bootstrap;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapTextBoxDesigner : ASPxTextBoxDesigner {
        #region IHtml32ControlDesigner Members

        public override bool IsThemableControl() {
            return false;
        }

        #endregion
        /// <summary>
        /// Base references are ensured first, and then the Bootstrap assembly reference is added.
        /// </summary>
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
}
