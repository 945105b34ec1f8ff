/*
 * Keeps the binary image designer's behavior for the Bootstrap variant with a few changes. It
 * reports the control as not themable, adds the Bootstrap assembly reference, registers the
 * ASPxWebControl tag prefix, uses the Bootstrap config manager and sends component changes to a
 * shared helper. Its smart-tag action list is replaced by one that reports no editing
 * functionality.
 */
using System;

using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapBinaryImageDesigner : ASPxBinaryImageDesigner {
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

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }

        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootsrapBinaryImageDesignerActionList(this);
        }
    }

    public class BootsrapBinaryImageDesignerActionList : BinaryImageDesignerActionList {
        public BootsrapBinaryImageDesignerActionList(ASPxBinaryImageDesigner designer)
            : base(designer) { }

        /// <summary>
        /// Returning false tells the base binary image action list that editing functionality is
        /// absent.
        /// </summary>
        protected override bool HasEditingFunctionality() {
            return false;
        }
    }
}
