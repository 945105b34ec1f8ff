/*
 * Event arguments that carry a marker popup view config, which handlers can replace, and the list
 * view model it belongs to; Handled comes from HandledEventArgs.
 */
using System.ComponentModel;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class MarkerPopupViewCreatingEventArgs : HandledEventArgs {
        public ViewConfig MarkerPopupViewConfig { get; set; }
        public IModelListView ModelListView { get; private set; }
        public MarkerPopupViewCreatingEventArgs(ViewConfig markerPopupViewConfig, IModelListView modelListView) {
            this.MarkerPopupViewConfig = markerPopupViewConfig;
            this.ModelListView = modelListView;
        }
    }
} 
