/*
 * Designer for ActionContainerHolder controls that turns off resizing and draws the control using
 * its own GetDesignTimeHtml. If the holder has action containers, the region-aware overload first
 * clears the control's child controls. It then registers one editable "Content" region that is
 * bound to the control itself. With no containers, it falls back to the base ControlDesigner
 * rendering.
 */
using System.Web.UI.Design;
using DevExpress.ExpressApp.Web.Templates.ActionContainers;
using System.Web.UI;

namespace DevExpress.ExpressApp.Web.Design {
    public class ActionContainerHolderDesigner : ControlDesigner {
        public override bool AllowResize {
            get {
                return false;
            }
        }
        protected new ActionContainerHolder Control {
            get { return (ActionContainerHolder)Component; }
        }
        public override string GetDesignTimeHtml() {
            return Control.GetDesignTimeHtml();
        }
        public override string GetDesignTimeHtml(DesignerRegionCollection regions) {
            // An empty ActionContainers collection adds no region and skips the clearing below.
            if(Control.ActionContainers.Count == 0) {
                return base.GetDesignTimeHtml(regions);
            }
            else {
                Control control = (Control)Component;
                control.Controls.Clear();
                EditableDesignerRegion editableDesignerRegion = new EditableDesignerRegion(this, "Content");
                editableDesignerRegion.Description = "ContainerControlDesigner_RegionWatermark";
                // Keying the region's Properties by typeof(Control) links the region to this same
                // component instance.
                editableDesignerRegion.Properties[typeof(Control)] = control;
                editableDesignerRegion.EnsureSize = true;
                regions.Add(editableDesignerRegion);
                // Regions are added before rendering, and the returned markup comes from the
                // parameterless overload.
                return GetDesignTimeHtml();
            }
        }
    }
}
