/*
 * Adapts the hyperlink designer to the Bootstrap hyperlink. It turns theming off, references the
 * Bootstrap assembly, registers the ASPxWebControl prefix, uses the Bootstrap config manager and
 * routes component changes to the shared helper. It also supplies a smart-tag action list from
 * which the image URL entry has been removed.
 */
using System;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {

    public class BootstrapHyperLinkDesigner : ASPxHyperLinkDesigner {
        public override bool IsThemableControl() {
            return false;
        }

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
        /// Returns the Bootstrap action list, which removes the "Image Url" entry from the base
        /// items.
        /// </summary>
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapHyperLinkDesignerActionList(this);
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }
}
