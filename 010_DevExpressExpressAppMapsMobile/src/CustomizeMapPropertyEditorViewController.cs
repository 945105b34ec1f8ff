/*
 * When the mobile client application is being generated, this controller scans the detail view's
 * model for any property editor whose editor type is the map property editor or a subclass of it.
 * If it finds one, it registers a client script that runs when the view is shown and calls
 * $model.updateMap after a 450 ms delay, so the map marker is redrawn once the view is on screen.
 */
using DevExpress.ExpressApp.Maps.Mobile;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Maps.Mobile {
    public class CustomizeMapPropertyEditorViewController : ViewController<DetailView> {
        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            // The script is registered only while the client application config is being built; at
            // any other time this override adds nothing beyond the base call.
            if(((MobileApplication)Application).ClientApplicationCreating) {
                bool isViewMapForPropertyEditor = false;
                IModelDetailView detailViewModel = View.Model;
                if(detailViewModel != null) {
                    foreach(IModelViewItem modelViewItem in detailViewModel.Items) {
                        IModelPropertyEditor modelPropertyEditor = modelViewItem as IModelPropertyEditor;
                        // One matching item is enough; the loop keeps scanning after a match but
                        // cannot clear the flag again.
                        if(modelPropertyEditor != null && typeof(Editors.MobileMapsPropertyEditor).IsAssignableFrom(modelPropertyEditor.PropertyEditorType)) {
                            isViewMapForPropertyEditor = true;
                        }
                    }
                }
                if(isViewMapForPropertyEditor) {
                    ((MobileWindowTemplate)Frame.Template).RegisterClientScriptOnShow("DelayedUpdate",
                        "if($model.updateMap) { setTimeout(function(){$model.updateMap(); }, 450); }");
                }
            }
        }
    }
} 
