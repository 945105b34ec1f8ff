/*
 * A list editor that shows a collection of objects as markers on a map component in a mobile view.
 * The two Setup overloads store the view model manager, the collection source and the application,
 * and hook the application's config event, which adds a marker popup view once per popup id.
 * CreateControlsCore builds the map from the model's map settings and attaches three client
 * handlers: marker click opens the popup view, long click opens a new-object edit view, and
 * initialization loads the data source and rebuilds markers and routes. AssignDataSourceToControl
 * binds the map's markers to a data source created from the collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Maps.Mobile.Helpers;
using Component = DevExpress.ExpressApp.Mobile.MobileModel.Component;
using DataSource = DevExpress.ExpressApp.Mobile.MobileModel.DataSource;

namespace DevExpress.ExpressApp.Maps.Mobile.Editors {
    /// <summary>
    /// Selection is temporary and holds at most one object. Refresh is empty; the markers are
    /// rebuilt on the client by the initialization script whenever the data source raises its
    /// changed event.
    /// </summary>
    public class MobileMapsListEditor : ListEditor, IComplexListEditor, IViewModelAware, ISupportLocalizationCustomization {
        private object selectedObject;
        /// <summary>
        /// Kept from the constructor; the popup view id, the markers detail view id and the key
        /// property name are all derived from it.
        /// </summary>
        private IModelListView modelListView;
        private CollectionSourceBase collectionSource;
        /// <summary>
        /// Set by the second Setup overload; Dispose unhooks the config handler only when it is
        /// non-null.
        /// </summary>
        private XafApplication application;
        /// <summary>
        /// Read from the model on the first control creation and reused on later ones.
        /// </summary>
        private MapSettings mapSettings;
        /// <summary>
        /// Set by Setup(ViewModelManager); AssignDataSourceToControl dereferences it whenever a
        /// collection source exists, so this Setup has to run before the data source is assigned.
        /// </summary>
        private ViewModelManager viewModel;

        /// <summary>
        /// Null when the control is not a Map, and in that case AssignDataSourceToControl does
        /// nothing.
        /// </summary>
        public Map MapViewer { get { return Control as Map; } }

        public MobileMapsListEditor(IModelListView model)
            : base(model) {
            modelListView = model;
            selectedObject = null;
        }

        public override SelectionType SelectionType {
            get {
                return SelectionType.TemporarySelection;
            }
        }

        /// <summary>
        /// Returns an empty array when nothing is selected, otherwise a one-element array.
        /// </summary>
        public override IList GetSelectedObjects() {
            if(selectedObject == null) {
                return new object[0];
            }
            return new object[] { selectedObject };
        }

        public override void Refresh() {
        }

        public void Setup(ViewModelManager viewModel) {
            this.viewModel = viewModel;
        }

        /// <summary>
        /// The explicit cast means an application that is not a MobileApplication throws
        /// InvalidCastException here. The handler added here is removed again in Dispose.
        /// </summary>
        public void Setup(CollectionSourceBase collectionSource, XafApplication application) {
            this.collectionSource = collectionSource;
            this.application = application;
            ((MobileApplication)application).CustomizeApplicationConfig += MobileMapsListEditor_CustomizeApplicationConfig;
        }

        /// <summary>
        /// Adds the popup view for this list view's markers to the client config, unless a view
        /// with the same id is already there. As a result, several editors over the same list view
        /// contribute it once.
        /// </summary>
        private void MobileMapsListEditor_CustomizeApplicationConfig(object sender, CustomizeApplicationConfigEventArgs e) {
            string popupViewId = MapsMobileModule.MarkerPopupViewNameFromListView(modelListView);
            if(IsNeedCreateMarkerPopupView(popupViewId, e.ApplicationConfig)) {
                ViewConfig popupView = CreateMarkerPopupView(popupViewId);
                e.ApplicationConfig.Views.Add(popupView);
            }
        }

        /// <summary>
        /// Linear scan over every configured view comparing ids; true means no view with that id
        /// exists yet.
        /// </summary>
        private bool IsNeedCreateMarkerPopupView(string popupViewId, ApplicationConfig appConfig) {
            foreach(ViewConfig view in appConfig.Views) {
                if(view.Id == popupViewId) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The localization handler is attached only for the duration of Create. Localized values
        /// produced while the template is built go through this editor's CustomizeLocalizedValue
        /// event, and the template's event no longer references this editor afterwards. The
        /// template itself is returned as the view config.
        /// </summary>
        private ViewConfig CreateMarkerPopupView(string popupViewId) { 
            MarkerPopupWindowTemplate popupWindow = new MarkerPopupWindowTemplate();
            popupWindow.CustomizeLocalizedValue += new EventHandler<LocalizeValueEventArgs>(markerPopupWindowTemplate_CustomizeLocalizedValue);
            popupWindow.Create(popupViewId);
            popupWindow.CustomizeLocalizedValue -= new EventHandler<LocalizeValueEventArgs>(markerPopupWindowTemplate_CustomizeLocalizedValue);
            return popupWindow;
        }

        /// <summary>
        /// Forwards each localization request from the popup template to the subscribers of this
        /// editor's own event.
        /// </summary>
        private void markerPopupWindowTemplate_CustomizeLocalizedValue(object sender, LocalizeValueEventArgs e) {
            OnCustomizeLocalization(e);
        }

        /// <summary>
        /// Does nothing unless both the map control and a collection source exist.
        /// </summary>
        protected override void AssignDataSourceToControl(object dataSource) {
            if(MapViewer != null) {
                if(collectionSource != null) {
                    // The view model's DataSourceUrl value is bound and handed to the created data
                    // source as its url.
                    string dataSourceUrl = this.viewModel.BindToDataSource("DataSourceUrl");
                    // The data source gets the id listViewDataSource, which the initialization and
                    // refresh scripts read as $model.listViewDataSource.
                    DataSource mobileListEditorDataSource = MobileListEditorsHelper.CreateDataSource(collectionSource, "listViewDataSource", ((MobileApplication)application), viewModel, dataSourceUrl);
                    // Pagination is turned off, so the whole collection loads as one set of
                    // markers rather than page by page.
                    mobileListEditorDataSource.Paginate = false;
                    mobileListEditorDataSource.RefreshOnViewShown = "whenChanges";
                    // The markers are bound by the data source's id, the same name the client
                    // scripts use.
                    MapViewer.MarkersDataSource = this.viewModel.BindToDataSource(mobileListEditorDataSource.Id);
                }
            }
        }

        /// <summary>
        /// Stores the click handler as script text; the initialization script evals it for each
        /// marker and calls it with the source object. The handler sets skipViewRefresh and builds
        /// the detail view id as markersDetailViewId plus '$View'. It reads the object's key
        /// through objectKeyPropertyName, then navigates to the popup view whose id replaces {0}.
        /// Doubled braces become literal braces under string.Format.
        /// </summary>
        protected virtual void AssignOnMarkerClick(Map map) {
            string popupViewIdAsString = MapsMobileModule.MarkerPopupViewNameFromListView(modelListView);
            map.OnMarkerClick =
                string.Format(@"(function(originalMarker) {{ \r\n
                                    $model.skipViewRefresh = true; \r\n
                                    var detailViewId = $data.model.markersDetailViewId + '$View'; \r\n
                                    var showDetailsEnabled = $data.model.isShowDetailsEnabled; \r\n
                                    var keyPropertyName = $data.model.objectKeyPropertyName; \r\n
                                    var objectId = originalMarker[keyPropertyName]; \r\n
                                    $functions.navigateToView(""{0}"", {{marker: marker, isShowDetailsEnabled: showDetailsEnabled, detailViewId: detailViewId, currentObjectId: objectId, keyPropertyName: keyPropertyName}}); \r\n
                               }}) \r\n", popupViewIdAsString);
        }

        /// <summary>
        /// A long press starts a new object. It navigates to the markers detail view id plus
        /// '$Edit', passing the root view model expression built for 'New'. It also passes an
        /// initial object whose Latitude and Longitude come from the pressed map location.
        /// </summary>
        protected virtual void AssignOnLongClick(Map map) {
            string rootViewModelExpression = FunctionsManager.GetRootViewModelParameterString("New", "null");
            map.OnLongClick = new Method() {
                Logic = new Logic() {
                    Calls = new LogicCall[] {
                        new LogicEval() {
                            Expr = string.Format(@"
                                        var detailViewId = $data.model.markersDetailViewId + '$Edit'; \r\n
                                        var rootViewModel = {0}; \r\n
                                        $functions.navigateToView(detailViewId, {{RootViewModel: rootViewModel, CurrentObjectNew: {{Latitude: $data.location.lat, Longitude: $data.location.lng}}}}); \r\n", rootViewModelExpression)
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The initialization script loads listViewDataSource and rebuilds the markers once after
        /// the load and again on every changed event. Each item becomes a marker at [Latitude,
        /// Longitude] with its Title, HTML-encoded when encodeHtml is set, plus an onClick that
        /// evals markerClickFunction. When a full-text search value is present, items whose title
        /// does not start with it are skipped, ignoring case. For example, 'par' keeps 'Paris' but
        /// drops 'Lyon'.
        /// </summary>
        private void AssignOnInitialized(Map map) {
            map.OnInitialized = new Method() {
                Logic = new Logic() {
                    Calls = new LogicCall[] { 
                        new LogicEval() {
                            // Routes: a routesData of exactly one entry without locations is
                            // treated as a template. With two or more markers it is copied and
                            // given every marker location in order, forming one route. With zero
                            // or one marker the routes are emptied. Any other routesData is passed
                            // through unchanged. The optional custom marker, data source and
                            // initialize functions are evaluated from model strings and called
                            // only when defined.
                            Expr =
                                   @"   var mapInstance = $data.component; \r\n
                                        var dataSource = $data.model.listViewDataSource(); \r\n                                        

                                        var appendMarkers = function() { \r\n
                                            var markers = []; \r\n
                                            var originalMarkers = dataSource.items(); \r\n

                                            for (var currentMarkerIndex = 0; currentMarkerIndex < originalMarkers.length; currentMarkerIndex++) { \r\n
                                                (function (currentMarkerIndex) {\r\n
                                                    var originalMarker = originalMarkers[currentMarkerIndex]; \r\n

                                                    var skipCurrentMarker = false; \r\n
                                                    if($model._FullTextSearchInputValue) { \r\n
                                                        var lowerCaseTitle = originalMarker.Title.toLowerCase(); \r\n
                                                        var lowerCaseSearchString = $model._FullTextSearchInputValue.toLowerCase(); \r\n

                                                        if(!lowerCaseTitle.startsWith(lowerCaseSearchString)) \r\n
                                                            skipCurrentMarker = true; \r\n
                                                    } \r\n

                                                    if(!skipCurrentMarker) {
                                                        var latlng = [originalMarker.Latitude, originalMarker.Longitude]; \r\n

                                                        var marker = { \r\n
                                                            location: latlng, \r\n
                                                            title: originalMarker.Title \r\n
                                                        }; \r\n

                                                        if($data.model.encodeHtml) { \r\n
                                                            marker.title = DevExpress.ExpressApp.Mobile.encodeHtml(marker.title); \r\n
                                                        } \r\n

                                                        marker.onClick = function() { \r\n
                                                            var markerClickFunction = eval($data.model.markerClickFunction); \r\n                                                            
                                                            markerClickFunction(originalMarker); \r\n
                                                        }; \r\n
                                                        
                                                        var customMarkerProcessingFunctionString = $data.model.customMarkerProcessingFunction; \r\n
                                                        if(customMarkerProcessingFunctionString != undefined) { \r\n
                                                            var customMarkerProcessingFunction = eval(customMarkerProcessingFunctionString); \r\n
                                                            customMarkerProcessingFunction(mapInstance, marker, originalMarker); \r\n
                                                        } \r\n

                                                        markers.push.apply(markers, [marker]); \r\n
                                                    }
                                                })(currentMarkerIndex); \r\n                                                
                                            } \r\n

                                            mapInstance.option(""markers"", markers); \r\n

                                            var routesData = $data.model.routesData; \r\n
                                            if(routesData) { \r\n
                                                var useDefaultRoute = routesData.length === 1 && routesData[0].locations === undefined; \r\n
                                                if(useDefaultRoute) { \r\n
                                                    var routes = [];
                                                    if(markers.length > 1) { \r\n
                                                        var defaultRoute = $.extend({}, routesData[0]); \r\n
                                                        var locations = []; \r\n
                                                        for (var currentMarkerIndex = 0; currentMarkerIndex < markers.length; currentMarkerIndex++) { \r\n
                                                            var currentMarkerLocation = markers[currentMarkerIndex].location; \r\n
                                                            locations.push.apply(locations, [currentMarkerLocation]); \r\n
                                                        } \r\n
                                                        defaultRoute.locations = locations; \r\n
                                                        routes = [defaultRoute]; \r\n
                                                    }
                                                    mapInstance.option(""routes"", routes); \r\n
                                                } else { \r\n
                                                    mapInstance.option(""routes"", routesData); \r\n
                                                }
                                            } \r\n
                                            var customProcessDataSourceFunctionString = $data.model.customProcessDatasourceFunction; \r\n
                                            if(customProcessDataSourceFunctionString != undefined) { \r\n
                                                var customProcessDataSourceFunction = eval(customProcessDataSourceFunctionString); \r\n
                                                customProcessDataSourceFunction(mapInstance, originalMarkers); \r\n
                                            } \r\n
                                        }; \r\n
                                        dataSource.load().done(function(){ appendMarkers(); }); \r\n
                                        dataSource.on(""changed"", (function(){ appendMarkers(); })); \r\n
                                        
                                        var customInitializeFunctionString = $data.model.customInitializeFunction; \r\n
                                        if(customInitializeFunctionString != undefined) { \r\n
                                            var customInitializeFunction = eval(customInitializeFunctionString); \r\n
                                            customInitializeFunction(mapInstance); \r\n
                                        } \r\n"
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Replaces any existing routes with one route whose weight, opacity, mode and color come
        /// from the settings. This single route has no locations, which is the shape the
        /// initialization script treats as a default route to fill from the markers.
        /// </summary>
        protected virtual void AppendRoutes(Map map, RouteSettings routeSettings) {
            Route route = new Route() {
                Weight = routeSettings.Weight,
                Opacity = routeSettings.Opacity,
                Mode = Route.GetModeValue(routeSettings.Mode),
                Color = Route.GetColorValue(routeSettings.Color)
            };
            map.Routes = new List<Route>();
            map.Routes.Add(route);
        }

        /// <summary>
        /// Settings are read from the model once and cached in mapSettings.
        /// </summary>
        protected override object CreateControlsCore() {
            if(mapSettings == null) {
                mapSettings = MapsMobileModule.MapSettingsFromModel((IModelMobileMaps)Model, application);
            }

            Map map = new Map() {
                Id = Model.Id,
                Style = new Dictionary<string, string>(),
                Key = mapSettings.GoogleApiKey,
                ZoomLevel = mapSettings.ZoomLevel,
                MapType = mapSettings.Type.ToString().ToLower(),
                AutoAdjust = true,
                IsShowDetailsEnabled = true,
                ControlsEnabled = mapSettings.IsControlsEnabled,
                MarkersDetailViewId = GetMarkersDetailViewId(),
                ObjectKeyPropertyName = GetObjectKeyPropertyName()
            };
            // A zero height or width means 100%, otherwise the size is in pixels; for example,
            // Height 400 gives '400px'.
            string height = mapSettings.Height == 0 ? "100%" : mapSettings.Height.ToString() + "px";
            string width = mapSettings.Width == 0 ? "100%" : mapSettings.Width.ToString() + "px";

            // A center of exactly latitude 0 and longitude 0 counts as unset and leaves auto
            // adjust on. Any other center turns auto adjust off and fixes the map there.
            bool isAdjusted = mapSettings.Center.Latitude != 0 || mapSettings.Center.Longitude != 0;
            if(isAdjusted) {
                map.AutoAdjust = false;
                map.Center = mapSettings.Center;
            }
            if(mapSettings.IsRouteEnabled) {
                AppendRoutes(map, mapSettings.RouteSettings);
            }
            
            map.Style.Add("height", height);
            map.Style.Add("width", width);
            // The three client handlers are attached last, after size and routes are set.
            AssignOnMarkerClick(map);
            AssignOnLongClick(map);
            AssignOnInitialized(map);
            return map;
        }

        /// <summary>
        /// Id of the detail view configured for the list view; the client scripts append '$View' or
        /// '$Edit' to it.
        /// </summary>
        private string GetMarkersDetailViewId() {
            return modelListView.DetailView.Id;
        }

        /// <summary>
        /// Name of the key member of the listed object type; the marker click script reads each
        /// object's key under this name.
        /// </summary>
        private string GetObjectKeyPropertyName() {
            return this.modelListView.ModelClass.TypeInfo.KeyMember.Name;
        }

        /// <summary>
        /// Hides the base Control and returns it cast to a dictionary; a non-null control of
        /// another type makes the cast throw.
        /// </summary>
        public Dictionary<string, object> Control {
            get { return (Dictionary<string, object>)base.Control; }
        }

        /// <summary>
        /// Removes the config handler added in Setup before base disposal; when no application was
        /// set up, there is nothing to unhook.
        /// </summary>
        public override void Dispose() {
            if(application != null) {
                ((MobileApplication)application).CustomizeApplicationConfig -= MobileMapsListEditor_CustomizeApplicationConfig;
            }
            base.Dispose();
        }

        public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
        /// <summary>
        /// Raised for each localized value of the marker popup template while it is built; does
        /// nothing when there are no subscribers.
        /// </summary>
        protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
            if (CustomizeLocalizedValue != null) CustomizeLocalizedValue(this, args);
        }
    }
} 
