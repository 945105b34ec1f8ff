/*
 * Adapts the button designer to the Bootstrap button. It is not themable, references the Bootstrap
 * assembly, registers the ASPxWebControl tag prefix, builds a Bootstrap config manager and passes
 * component changes to the shared Bootstrap helper.
 */
using System;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapButtonDesigner : ASPxButtonDesigner {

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

        /// <summary>
        /// base.OnComponentChanged is not called, so all change handling for this designer happens
        /// in BootstrapDesignerHelper.
        /// </summary>
        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }
}
