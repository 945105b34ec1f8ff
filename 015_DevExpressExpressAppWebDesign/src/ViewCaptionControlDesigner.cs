/*
 * Shows the fixed text "View Caption" as design-time markup for both overloads, and never adds
 * regions.
 */
using System.Web.UI.Design;
using System.ComponentModel.Design;
using DevExpress.ExpressApp.Web.Controls;
using System.Web.UI;

namespace DevExpress.ExpressApp.Web.Design {
    public class ViewCaptionControlDesigner : ContainerControlDesigner {
        public override string GetDesignTimeHtml() {
            return "View Caption";
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            return GetDesignTimeHtml();
        }
    }
}
