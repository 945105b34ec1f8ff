/*
 * Adapts the tab control designer to the Bootstrap tab control. RunDesigner opens a dialog over
 * the Bootstrap common designer that edits the Tabs. Scrolling and tab position options are off,
 * and theming is disabled. It also adds the Bootstrap assembly reference, registers the
 * ASPxWebControl prefix, uses the Bootstrap config manager and forwards changes to the shared
 * helper.
 */
using System;

using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using System.ComponentModel.Design;

namespace DevExpress.Web.Bootstrap.Design {

    public class BootstrapTabControlDesigner : ASPxTabControlDesigner {
        public override void RunDesigner() {
            var editor = new WrapperEditorForm(new BootstrapTabControlCommonDesigner(TabControl, DesignerHost));
            ShowDialog(editor);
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

        /// <summary>
        /// Both this and HasTabPositionOption return false, so the base designer offers neither
        /// option.
        /// </summary>
        protected override bool HasScrollingOption() {
            return false;
        }

        protected override bool HasTabPositionOption() {
            return false;
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }
}
