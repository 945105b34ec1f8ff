/*
 * Adjusts the generated mobile application config for list views whose editor is a
 * MobileMapsListEditor. Customize first scans the application model for such list views and makes
 * sure each one's detail view has a view config, creating it through the window manager when it is
 * absent. It then matches config views to those list views by the id convention of model id plus
 * "$View". Each matched view is moved to the detail pane and loses the paddingTop style of its
 * stack panels. Its full-text search setter is rewritten so that it ends by firing the data
 * source's changed event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Maps.Mobile.Editors;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Maps.Mobile.Helpers {
    public class MapViewCustomizer {
        public void Customize(MobileApplication mobileApplication, ApplicationConfig appConfig) {
            var modelMapsViews = new List<IModelListView>();

            foreach (var modelView in mobileApplication.Model.Views) {
                var modelListView = modelView as IModelListView;
                // IsAssignableFrom also accepts editors derived from MobileMapsListEditor.
                if (modelListView != null && typeof(MobileMapsListEditor).IsAssignableFrom(modelListView.EditorType)) {
                    modelMapsViews.Add(modelListView);
                    AddDetailViewIfMissed(modelListView.DetailView, appConfig, mobileApplication); 
                }
            }

            foreach(var modelMapView in appConfig.Views) {
                foreach(var mapsModelListView in modelMapsViews) {
                    // Config view ids are the model id with "$View" appended, so Contact_ListView
                    // becomes Contact_ListView$View.
                    var mapsListViewViewId = mapsModelListView.Id + "$View";
                    if(mapsListViewViewId == modelMapView.Id) {
                        CustomizeMapsListView(modelMapView);
                    }
                }
            }
        }

        private void AddDetailViewIfMissed(IModelDetailView modelDetailView, ApplicationConfig appConfig, MobileApplication mobileApplication) {
            var detailViewViewModeId = modelDetailView.Id + "$View";
            // The detail view counts as present only when exactly one config view has that id.
            var isDetailViewExist = appConfig.Views.Where(view => view.Id == detailViewViewModeId).Count() == 1;
            if(!isDetailViewExist) {
                // Creating a window in View mode produces the ViewConfig as its template, and that
                // template is then added to the config.
                var windowId = mobileApplication.WindowManager.CreateWindow(modelDetailView, ViewEditMode.View);
                var detailViewModel = (ViewConfig)mobileApplication.WindowManager.CreatedWindows[windowId].Template;
                appConfig.Views.Add(detailViewModel);
            }
        }

        private void CustomizeMapsListView(ViewConfig mapsViewConfig) {
            mapsViewConfig.Pane = "detail";
            CustomizeMapsListViewStyle(mapsViewConfig);
            CustomizeListViewModelProperties(mapsViewConfig);
        }

        private void CustomizeMapsListViewStyle(ViewConfig mapsViewConfig) {
            foreach(var component in mapsViewConfig.Components) {
                var stackPanel = component as StackPanel;
                if(stackPanel != null && stackPanel.Style != null) {
                    const string paddingCssPropertyName = "paddingTop";
                    // Only stack panels that have a style dictionary are touched; other components
                    // keep their padding.
                    if(stackPanel.Style.Keys.Contains(paddingCssPropertyName)) {
                        stackPanel.Style.Remove(paddingCssPropertyName);
                    }
                }
            }
        }

        private void CustomizeListViewModelProperties(ViewConfig mapsViewConfig) {
            foreach(var property in mapsViewConfig.Model) {
                if(property.Name == "FullTextSearchInputValue") {
                    CustomizeFullTextSearchAction(property);
                }
            }
        }

        private void CustomizeFullTextSearchAction(ModelProperty fullTextSearchModelProperty) {
            var setter = fullTextSearchModelProperty.Setter as Method;
            if(setter != null) {
                var refreshDataSourceEval = new LogicEval {
                    ErrorVariableName = "error",
                    Expr = "$model.listViewDataSource.fireEvent(\"changed\");"
                };
                var LogicCalls = new List<LogicCall>();
                foreach(var logicCall in setter.Logic.Calls) {
                    LogicCalls.Add(logicCall);
                }
                // The setter needs at least two calls, otherwise RemoveAt throws; the second call
                // is dropped and the event-firing eval is appended last.
                LogicCalls.RemoveAt(1);
                LogicCalls.Add(refreshDataSourceEval);
                setter.Logic.Calls = LogicCalls.ToArray();
            }
        }
    }
}
