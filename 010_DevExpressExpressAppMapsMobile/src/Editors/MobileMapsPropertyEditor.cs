/*
 * A property editor that shows one object's location property as a single marker on a map
 * component. CreateMapControl reads map settings from the model once, sizes and centers the map,
 * and attaches an initialization script. Both view and edit values are read by binding the control
 * to the current object's property. The script defines $model.updateMap, which takes the marker
 * object from the current object by property name and replaces the map's markers with it. The
 * detail view controller calls that same function after a delay when the view is shown.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Editors;
using Component = DevExpress.ExpressApp.Mobile.MobileModel.Component;
using DevExpress.ExpressApp.Model;
using System;
using DevExpress.ExpressApp.Maps.Mobile.Helpers;

namespace DevExpress.ExpressApp.Maps.Mobile.Editors {
    public class MobileMapsPropertyEditor : MobileObjectPropertyEditor {
        private MapSettings mapSettings;

        public MobileMapsPropertyEditor(Type objectType, IModelMemberViewItem model) : base(objectType, model) {
        }

        protected override object CreateViewModeControlCore() {
            return CreateMapControl();
        }

        /// <summary>
        /// Binds the control to the edited property of the current object; ReadEditModeValueCore
        /// reuses this, so both modes bind the same way.
        /// </summary>
        protected override void ReadViewModeValueCore() {
            base.BindToCurrentObjectProperty();
        }

        protected override void ReadEditModeValueCore() {
            ReadViewModeValueCore();
        }

        /// <summary>
        /// The script keeps the map component on $model.MapInstance and, once the map is ready, the
        /// underlying map on $model.OriginalMapInstance. evalFunction wraps function text in
        /// parentheses only when it neither starts with '(' nor ends with ')', so a bare
        /// 'function(m){...}' evaluates as an expression. The optional custom initialize function
        /// is stored on the map instance and called after every marker update.
        /// </summary>
        protected virtual void AssignOnInitialized(Map map) {
            map.OnInitialized = new Method() {
                Logic = new Logic() {
                    Calls = new LogicCall[] { 
                        new LogicEval() {
                            // updateMapMarker puts one marker at [Latitude, Longitude] with the
                            // title as its tooltip, HTML-encoded when encodeHtml is set, and
                            // replaces any previous markers. The property name is captured in a
                            // closure, so getMarkerFromCurrentObject returns
                            // currentObject[markerPropertyName]. updateMap runs once at the end of
                            // initialization.
                            Expr =
                                   @"   var mapInstance = $data.component; \r\n
                                        $model.MapInstance = $data.component; \r\n

                                        mapInstance.on(""ready"", function(e){ \r\n    
                                            $model.OriginalMapInstance = e.originalMap; \r\n
                                        }); \r\n

                                        var evalFunction = function (functionText) {
                                            var preparedFunctionText = functionText;
                                            if (!functionText.startsWith('(') && !functionText.endsWith(')')) {
                                                preparedFunctionText = '(' + preparedFunctionText + ')';
                                            }
                                            return eval(preparedFunctionText);
                                        };

                                        var customInitializeFunctionString = $data.model.customInitializeFunction; \r\n
                                        if(customInitializeFunctionString != undefined) { \r\n
                                            mapInstance.customInitializeFunction = evalFunction(customInitializeFunctionString); \r\n                                            
                                        } \r\n

                                        $model.updateMapMarker = function(mapInstance, originalMarker) { \r\n
                                            var latlng = [originalMarker.Latitude, originalMarker.Longitude]; \r\n

                                            var marker = { \r\n
                                                location: latlng, \r\n
                                                tooltip: originalMarker.Title \r\n
                                            }; \r\n

                                            if($data.model.encodeHtml) { \r\n
                                                marker.tooltip = DevExpress.ExpressApp.Mobile.encodeHtml(marker.tooltip); \r\n
                                            } \r\n

                                            mapInstance.option(""markers"", [marker]); \r\n
                                            
                                            if(mapInstance.customInitializeFunction != undefined) { \r\n
                                                mapInstance.customInitializeFunction(mapInstance); \r\n
                                            } \r\n
                                        }; \r\n

                                        (function (markerPropertyName) {\r\n
                                            $model.getMarkerFromCurrentObject = function(currentObject) { \r\n
                                                return currentObject[markerPropertyName]; \r\n
                                            }; \r\n
                                        })($data.model.markerPropertyName);\r\n                                                                               

                                        $model.updateMap = function() { \r\n
                                            $model.updateMapMarker($model.MapInstance, $model.getMarkerFromCurrentObject($model.CurrentObject)); \r\n                          
                                        }; \r\n                                        
                                        
                                        $model.updateMap(); \r\n "
                        }
                    }
                }
            };
        }

        /// <summary>
        /// A zero height defaults to 300px here, while a zero width still means 100%; Width 250
        /// gives '250px'. A center of exactly (0, 0) counts as unset and leaves auto adjust on. The
        /// map id is the layout element id of this editor's model.
        /// </summary>
        protected virtual Component CreateMapControl() {
            if(mapSettings == null) {
                mapSettings = MapsMobileModule.MapSettingsFromModel((IModelMobileMaps)Model, Application);
            }
            Map map = new Map() {
                Id = ((IModelLayoutElement)this.Model).Id,
                Style = new Dictionary<string, string>(),
                Key = mapSettings.GoogleApiKey,
                ZoomLevel = mapSettings.ZoomLevel,
                MapType = mapSettings.Type.ToString().ToLower(),
                AutoAdjust = true,
                ControlsEnabled = mapSettings.IsControlsEnabled,
                MarkerPropertyName = PropertyName
            };
            string height = mapSettings.Height == 0 ? "300px" : mapSettings.Height.ToString() + "px";
            string width = mapSettings.Width == 0 ? "100%" : mapSettings.Width.ToString() + "px";
            
            bool isAdjusted = mapSettings.Center.Latitude != 0 || mapSettings.Center.Longitude != 0;
            if(isAdjusted) {
                map.AutoAdjust = false;
                map.Center = mapSettings.Center;
            }

            map.Style.Add("height", height);
            map.Style.Add("width", width);
            AssignOnInitialized(map);
            return map;
        }
    }
} 
