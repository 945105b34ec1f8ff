/*
 * Adapts the page control designer to the Bootstrap page control. RunDesigner opens a dialog over
 * the Bootstrap common designer, which edits the TabPages. Scrolling and tab position options are
 * switched off. Theming is disabled, and the Bootstrap assembly reference, ASPxWebControl prefix,
 * Bootstrap config manager and shared change helper are applied.
 */
using System;

using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

using System.ComponentModel.Design;
using System.Windows.Forms;


namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapPageControlDesigner : ASPxPageControlDesigner {
        public override void RunDesigner() {
            var editor = new WrapperEditorForm(new BootstrapPageControlCommonDesigner(PageControl, DesignerHost)); 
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
        /// Both this check and HasTabPositionOption return false, so the base designer treats
        /// neither option as available.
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
