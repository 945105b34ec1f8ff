/*
 * Shows the fixed text "View Content Place Holder" for both overloads, and never adds design
 * regions.
 */
using System.Web.UI.Design;
using System.ComponentModel.Design;
using DevExpress.ExpressApp.Web.Controls;
using System.Web.UI;

namespace DevExpress.ExpressApp.Web.Design {
    public class ViewSiteControlDesigner : ContainerControlDesigner {
        public override string GetDesignTimeHtml() {
            return "View Content Place Holder";
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            return GetDesignTimeHtml();
        }
    }
}
