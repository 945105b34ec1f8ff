/*
 * Designs the Bootstrap popup control. Besides the usual Bootstrap changes (not themable,
 * Bootstrap assembly reference, ASPxWebControl prefix, Bootstrap config manager, shared change
 * helper), it exposes PopupElementCssSelector. The action list reads and writes that property
 * through the designer. In the smart tag it puts a CSS selector entry in the slot the base list's
 * "Popup Element ID" entry held.
 */
using System.ComponentModel.Design;
using System.Linq;
using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.Bootstrap;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapPopupControlDesigner : ASPxPopupControlDesigner {
        public override void RunDesigner() {
            var editor = new WrapperEditorForm(new BootstrapPopupControlCommonFormDesigner(PopupControl, DesignerHost));
            ShowDialog(editor);
        }

        /// <summary>
        /// Reads and writes the selector on the control cast to BootstrapPopupControl. After a
        /// write it calls PropertyChanged with the property name so the change is reported.
        /// </summary>
        public string PopupElementCssSelector {
            get { return (PopupControl as BootstrapPopupControl).PopupElementCssSelector; }
            set { 
                (PopupControl as BootstrapPopupControl).PopupElementCssSelector = value;
                PropertyChanged("PopupElementCssSelector");
            }
        }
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

        protected override WebConfigManager CreateWebConfigManager(System.IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender ,ce);
        }

        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapPopupControlDesignerActionList(this);
        }
    }

    public class BootstrapPopupControlDesignerActionList : PopupControlDesignerActionList {
        public BootstrapPopupControlDesignerActionList(BootstrapPopupControlDesigner popupControlDesigner)
            : base(popupControlDesigner) { }

        /// <summary>
        /// This property is the target of the inserted action item, whose first argument must match
        /// its name. Both accessors go through the designer, so a write also raises PropertyChanged
        /// there.
        /// </summary>
        public string PopupElementCssSelector {
            get { return (Designer as BootstrapPopupControlDesigner).PopupElementCssSelector; }
            set { (Designer as BootstrapPopupControlDesigner).PopupElementCssSelector = value; }
        }

        public override DesignerActionItemCollection GetSortedActionItems() {
            var items = base.GetSortedActionItems();
            var popupElementIDItem = items.OfType<DesignerActionItem>().FirstOrDefault(i => i.DisplayName == "Popup Element ID");

            if (popupElementIDItem != null) {
                int index = items.IndexOf(popupElementIDItem);
                items.RemoveAt(index);
                // Inserting at the removed item's index keeps the entry in the same position. If
                // there is no "Popup Element ID" item, no selector entry is added either.
                items.Insert(index, new DesignerActionPropertyItem("PopupElementCssSelector", "Popup Element CSS Selector", "Misc"));
            }

            return items;
        }
    }
}
