/*
 * Adapts the image designer to the Bootstrap image. It reports the control as not themable, adds
 * the Bootstrap assembly reference, registers the ASPxWebControl tag prefix, creates the Bootstrap
 * config manager and forwards component changes to the shared helper.
 */
using System;
using System.Web.UI;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapImageDesigner : ASPxImageDesigner {
        public override bool IsThemableControl() {
            return false;
        }

        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }

        /// <summary>
        /// Base registrations run first, and then ASPxWebControl's prefix is added to them.
        /// </summary>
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
