/*
 * A list view controller for map marker objects that adds a Refresh action. On the client, the
 * action clears the selection, resets the list data source to its first page and reloads it. The
 * action is enabled only when the view's control is a map.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Maps;
using DevExpress.ExpressApp.Maps.Mobile;
using DevExpress.ExpressApp.Mobile;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Maps.Mobile {
    public class RefreshMapListViewController : ObjectViewController<ListView, IMapsMarker> {
        readonly SimpleAction refreshMapListViewAction;

        public RefreshMapListViewController()
            : base() {
            this.refreshMapListViewAction = new SimpleAction(this, "RefreshMap", PredefinedCategory.View);
            this.RefreshMapListViewAction.ImageName = "Refresh";
            // The script first checks for listViewDataSource, so on a view without that data
            // source the action does nothing on the client.
            this.RefreshMapListViewAction.RegisterClientScriptOnExecute("RefreshMap",
                @"if($model.listViewDataSource) {
                            $model.SelectedItems =[];
                            $model.listViewDataSource.pageIndex(0);
                            $model.listViewDataSource.reload();
                       }");
        }

        protected override void OnViewControlsCreated() {
            base.OnViewControlsCreated();
            RefreshMapListViewAction.Enabled["EnabledOnMap"] = View.Control is Map;
        }

        public SimpleAction RefreshMapListViewAction {
            get { return refreshMapListViewAction; }
        }
    }
}
