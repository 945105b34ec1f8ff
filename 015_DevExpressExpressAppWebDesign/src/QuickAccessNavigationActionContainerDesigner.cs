/*
 * Design-time renderer for QuickAccessNavigationActionContainer. Initialize caches the component,
 * and the region overload builds design-time content before rendering. GetDesignTimeHtml takes the
 * menu at the container's first grandchild, makes it borderless and transparent with blue
 * underlined links, and returns that menu's HTML alone. Any regions passed in are ignored.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.IO;
using DevExpress.Web;
using System.Drawing;
using System.Web.UI.WebControls;
using DevExpress.ExpressApp.Web.Templates.ActionContainers;

namespace DevExpress.ExpressApp.Web.Design {
    public class QuickAccessNavigationActionContainerDesigner : ContainerControlDesigner {
        private QuickAccessNavigationActionContainer container;
        public override void Initialize(IComponent component) {
            container = (QuickAccessNavigationActionContainer)component;
            base.Initialize(component);
        }
        public override string GetDesignTimeHtml() {
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
            // The cast assumes the first grandchild is an ASPxMenuBase; if the tree has not been
            // built, indexing or the cast throws.
            ASPxMenuBase menu = (ASPxMenuBase)(container.Controls[0].Controls[0]);
            menu.Border.BorderStyle = BorderStyle.None;
            menu.BackColor = Color.Transparent;
            menu.LinkStyle.Font.Underline = true;
            menu.LinkStyle.Color = Color.Blue;
            // Unlike the tabs designer, this renders only the menu itself, not its parent.
            container.Controls[0].Controls[0].RenderControl(writer);
            return stringWriter.ToString();
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            container.CreateDesignTimeContent();
            return GetDesignTimeHtml();
        }
    }
}
