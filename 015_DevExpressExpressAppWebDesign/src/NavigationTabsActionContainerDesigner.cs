/*
 * Design-time renderer for NavigationTabsActionContainer. Initialize caches the component. The
 * region overload calls CreateDesignTimeContent before rendering, because GetDesignTimeHtml
 * indexes into the first tab page and its nested controls. That rendering finds the menu, makes it
 * borderless and transparent with blue underlined links, and writes the container's first child
 * control to a string. Any regions passed in are ignored.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using DevExpress.ExpressApp.Web.Templates.ActionContainers;
using System.IO;
using DevExpress.Web;
using System.Drawing;
using System.Web.UI.WebControls;
namespace DevExpress.ExpressApp.Web.Design {
    public class NavigationTabsActionContainerDesigner : ContainerControlDesigner {
        private NavigationTabsActionContainer container;
        public override void Initialize(IComponent component) {
            container = (NavigationTabsActionContainer)component;
            base.Initialize(component);
        }
        public override string GetDesignTimeHtml() {
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(stringWriter);
            // This expects the menu at Controls[0].Controls[0] of the first tab page. An empty
            // TabPages collection or a different control tree throws instead of rendering.
            ASPxMenuBase menu = (ASPxMenuBase)(((ContentControlCollectionItem)container.PageControl.TabPages[0]).Controls[0].Controls[0]);
            menu.Border.BorderStyle = BorderStyle.None;
            menu.BackColor = Color.Transparent;
            menu.LinkStyle.Font.Underline = true;
            menu.LinkStyle.Color = Color.Blue;
            // This renders the whole first child of the container, so the restyled menu appears
            // inside its tab control.
            container.Controls[0].RenderControl(writer);
            return stringWriter.ToString();
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            container.CreateDesignTimeContent();
            return GetDesignTimeHtml();
        }
    }
}
