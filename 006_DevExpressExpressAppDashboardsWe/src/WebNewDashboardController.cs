/*
 * Replaces the standard creation of dashboard data objects. Creation is cancelled, and the new
 * object is edited instead in a modal popup detail view that carries the designer dialog
 * controller. When that popup closes and the object is no longer new, it is reopened in a fresh
 * object space as an ordinary view. The two fields carry the object and its space from creation to
 * the close handler.
 */
using System.Web.UI;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Web;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Web.Controls;
using DevExpress.Web;
using DevExpress.ExpressApp.Web.Templates;
using System;
using DevExpress.ExpressApp.Web.Editors.ASPx;

namespace DevExpress.ExpressApp.Dashboards.Web {
    public class WebNewDashboardController : NewDashboardController {
        private Object createdObject;
        private IObjectSpace createdObjectObjectSpace;
        public WebNewDashboardController() {
            TargetObjectType = typeof(IDashboardData);
        }
        protected override void ProcessObjectCreating(ObjectCreatingEventArgs e) {
            // Cancelling stops the framework's own new-object view, so only the popup below is
            // shown.
            e.Cancel = true;
            createdObjectObjectSpace = e.ObjectSpace;
            // The object is created in the event's object space. The close handler later asks that
            // same space whether it is still new.
            createdObject = createdObjectObjectSpace.CreateObject(e.ObjectType);
            DetailView dv = Application.CreateDetailView(createdObjectObjectSpace, createdObject);
            dv.ViewEditMode = ViewEditMode.Edit;
            dv.Caption = CaptionHelper.GetLocalizedText("Captions", "DashboardDesigner");
            dv.Closed += new EventHandler(PopupDetailView_Closed);
            DevExpress.ExpressApp.ShowViewParameters showViewParameters = new ShowViewParameters();
            showViewParameters.CreatedView = dv;
            showViewParameters.TargetWindow = TargetWindow.NewModalWindow;
            showViewParameters.Context = TemplateContext.PopupWindow;
            // Without this controller the popup would not get the single Close action.
            DialogController dialogController = Application.CreateController<WebDashboardDialogController>();
            showViewParameters.Controllers.Add(dialogController);
            DevExpress.ExpressApp.ShowViewSource showViewSource = new ShowViewSource(Application.MainWindow, null);
            Application.ShowViewStrategy.ShowView(showViewParameters, showViewSource);
        }
        private void PopupDetailView_Closed(object sender, EventArgs e) {
            // An object that is still new was not saved in the popup, so nothing is shown.
            if(!createdObjectObjectSpace.IsNewObject(createdObject)) {
                // A separate object space keeps the new view apart from the popup's space.
                // GetObject returns the saved object's counterpart there.
                IObjectSpace newObjectSpace = Application.CreateObjectSpace(createdObject.GetType());
                object objectInTargetSpace = newObjectSpace.GetObject(createdObject);
                DetailView dv = Application.CreateDetailView(newObjectSpace, objectInTargetSpace);
                DevExpress.ExpressApp.ShowViewParameters showViewParameters = new ShowViewParameters();
                showViewParameters.CreatedView = dv;
                // Default target with View context opens it as a regular view, not a modal popup.
                showViewParameters.TargetWindow = TargetWindow.Default;
                showViewParameters.Context = TemplateContext.View;
                DevExpress.ExpressApp.ShowViewSource showViewSource = new ShowViewSource(Application.MainWindow, null);
                Application.ShowViewStrategy.ShowView(showViewParameters, showViewSource);
            }
        }
    }
}
