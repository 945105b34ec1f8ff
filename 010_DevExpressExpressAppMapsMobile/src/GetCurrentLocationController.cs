/*
 * A detail view controller for objects implementing the map marker interface that adds a popup
 * action whose logic runs entirely on the client. The client asks the device for its current
 * position with high accuracy. It then either shows an error notification or writes the latitude
 * and longitude into the current object. The action is enabled only when the view is in edit mode.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Maps;
using DevExpress.ExpressApp.Maps.Mobile;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.Persistent.Base;

namespace DevExpress.ExpressApp.Maps.Mobile {
    public class GetCurrentLocationController : ObjectViewController<DetailView, IMapsMarker>, IActionLogicProvider {
        /// <summary>
        /// Key of the enabled-state entry that ties the action to the view's edit mode.
        /// </summary>
        public const string EnabledInEditMode = "EnabledInEditMode";
        private SimpleAction getCurrentLocationAction;

        public GetCurrentLocationController()
            : base() {
            this.getCurrentLocationAction = new SimpleAction(this, "GetCurrentPosition", PredefinedCategory.PopupActions) {
                ImageName = "Map"
            };
        }

        protected override void OnActivated() {
            base.OnActivated();
            getCurrentLocationAction.Enabled[EnabledInEditMode] = View.ViewEditMode == ViewEditMode.Edit;
        }

        /// <summary>
        /// The calls run in order: the location call stores its outcome in 'result' or 'error'. The
        /// switch on !!error coerces error to a boolean, so any error object calls uf_Notify with
        /// its message. Otherwise result.lat and result.lng are written to the current object's
        /// Latitude and Longitude.
        /// </summary>
        public ICollection<LogicCall> GetClientExecuteLogic(ActionBase action, object actionParameter) {
            return new LogicCall[] {
                new LogicGetCurrentLocation {
                    EnableHighAccuracy = true,
                    ResultVariableName = "result",
                    ErrorVariableName = "error"
                }, 
                new LogicSwitch {
                    Expr = "!!error",
                    Cases = new LogicCase[] { 
                        new LogicCase {
                            ValueExpr = "true",
                            Calls = new LogicCall[] { 
                                new LogicFunctionCall {
                                    FunctionName = "uf_Notify",
                                    Params = new LogicFunctionParameter[] {
                                        new LogicFunctionParameter {
                                            Name = "value",
                                            Expr = "{'message':error.message, 'type':'error'}"
                                        }
                                    }
                                } 
                            }
                        } 
                    },
                    Otherwise = new LogicCall[] { 
                        new LogicSetValue {
                            LeftExpr = "$model.CurrentObject.Latitude",
                            ValueExpr = "result.lat",
                        }, 
                        new LogicSetValue {
                            LeftExpr = "$model.CurrentObject.Longitude",
                            ValueExpr = "result.lng",
                        } 
                    }
                }
            };
        }

        /// <summary>
        /// Returns null for every action, so no client-side activity expression is supplied.
        /// </summary>
        public string GetClientSideActive(ActionBase action) {
            return null;
        }

        public SimpleAction GetCurrentLocationAction {
            get { return getCurrentLocationAction; }
        }
    }
}
