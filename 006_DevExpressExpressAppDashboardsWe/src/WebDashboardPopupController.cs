/*
 * Base controller that lets derived classes adjust the popup control of a popup window. On
 * activation it checks that the frame is a PopupWindow and that the current page hosts an XAF
 * popup window control. If both hold, it subscribes to that control's CustomizePopupControl event
 * and hands each popup control to SetupPopup.
 */
using System;
using DevExpress.ExpressApp.Web;
using DevExpress.ExpressApp.Web.Templates;
using DevExpress.ExpressApp.Web.Controls;
using DevExpress.Web.ASPxDashboard;
using DevExpress.Web;

namespace DevExpress.ExpressApp.Dashboards.Web {
    public abstract class WebDashboardPopupController : DevExpress.ExpressApp.ViewController {
        /// <summary>
        /// Derived classes apply their popup settings here. It runs once for each
        /// CustomizePopupControl raise after activation.
        /// </summary>
        protected abstract void SetupPopup(ASPxPopupControl popupControl);
        protected override void OnActivated() {
            base.OnActivated();
            PopupWindow popupWindow = Frame as PopupWindow;
            IXafPopupWindowControlContainer content = WebWindow.CurrentRequestPage as IXafPopupWindowControlContainer;
            // If either check fails, nothing is subscribed and SetupPopup is never called.
            if(popupWindow != null && content != null) {
                content.XafPopupWindowControl.CustomizePopupControl += new EventHandler<CustomizePopupControlEventArgs>(XafPopupWindowControl_CustomizePopupControl);
            }
        }

        private void XafPopupWindowControl_CustomizePopupControl(object sender, CustomizePopupControlEventArgs e) {
            SetupPopup(e.PopupControl);
        }        
    }
}
