/*
 * Draws a ViewImageControl at design time as an img tag with an empty src and the control's ID as
 * alt text. Initialize caches the component so its ID can be read.
 */
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using DevExpress.ExpressApp.Web.Controls;
using System.Web.UI;

namespace DevExpress.ExpressApp.Web.Design {
    public class ViewImageControlDesigner : ContainerControlDesigner {
        private ViewImageControl container;
        public override void Initialize(IComponent component) {
            container = (ViewImageControl)component;
            base.Initialize(component);
        }
        public override string GetDesignTimeHtml() {
            // A null ID gives an empty alt attribute, because string concatenation treats null as
            // empty.
            return "<img src=\"\" alt=\"" + container.ID + "\"/>";
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            return GetDesignTimeHtml();
        }
    }
}
