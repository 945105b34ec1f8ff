/*
 * Turns a mobile action into client-side logic: a Method whose Logic declares result and error
 * locals, an actionParameter parameter, and a list of calls. GetPredefinedCalls first asks the
 * action's controller for the calls. If the controller gives none, it builds them itself: an
 * optional assignment of actionParameter, then either the action's registered client scripts or
 * one call that processes the action on the server. For a popup action with no script of its own,
 * it first creates the popup window and registers a navigateToView script.
 * GetPredefinedMethod(action) then raises CustomizeMethod so handlers can swap the result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile.SystemModule;

namespace DevExpress.ExpressApp.Mobile {
	public class FunctionsManager {
		private MobileApplication application;
		public FunctionsManager(MobileApplication application) {
			this.application = application;
		}
		/// <summary>
		/// Returns whatever PredefinedMethod holds after the CustomizeMethod handlers have run.
		/// When GetPredefinedCalls returns null, the built Method has null Calls.
		/// </summary>
		public Method GetPredefinedMethod(ActionBase action, object getActionParameterScript = null) {
			Method result = GetPredefinedMethod(GetPredefinedCalls(action, getActionParameterScript));
			CustomizeMethodEventArgs args = new CustomizeMethodEventArgs(result, action);
			OnCustomizeMethod(args);
			return args.PredefinedMethod;
		}
		public static Method GetPredefinedMethod(LogicCall[] calls) {
			return new Method {
				Logic = new Logic {
					Variables = new[] {
					new LogicVariable() { Name = "result", Parameter = false },
					new LogicVariable() { Name = "error", Parameter = false },
					new LogicVariable() { Name = "actionParameter", Parameter = true },
				},
					Calls = calls
				}
			};
		}
		/// <summary>
		/// Returns null unless the client application is being created. A non-null collection from
		/// an IActionLogicProvider controller is returned as is, and none of the fallback steps
		/// below run.
		/// </summary>
		public LogicCall[] GetPredefinedCalls(ActionBase action, object getActionParameterScript = null) {
			if(!application.ClientApplicationCreating) {
				return null;
			}
			ICollection<LogicCall> calls = null;
			IActionLogicProvider actionLogicProvider = action.Controller as IActionLogicProvider;
			if(actionLogicProvider != null) {
				calls = actionLogicProvider.GetClientExecuteLogic(action, getActionParameterScript);
			}
			if(calls == null) {
				calls = new Collection<LogicCall>();
				if(getActionParameterScript != null) {
					string jsScript;
					// A string is used verbatim as a client expression, for example
					// "$model.CurrentObject"; any other object goes through
					// JsonSerializationHelper.Serialize.
					if(getActionParameterScript is string) {
						jsScript = (string)getActionParameterScript;
					} else {
						jsScript = JsonSerializationHelper.Serialize(getActionParameterScript);
					}
					calls.Add(new LogicSetValue() {
						LeftExpr = "actionParameter",
						ValueExpr = jsScript
					});
				}
				// Runs only when the action has no client script yet. The window is created first
				// so that its Id can be written into the navigation script. Registration happens
				// before the client-script lookup below.
				if(action.GetClientScriptOnExecute() == null && action is PopupWindowShowAction) {
					ShowViewParameters viewParameters = application.WindowManager.CreatePopupActionShowViewParameters((PopupWindowShowAction)action);
					if(viewParameters != null) {
						string wondowId = application.WindowManager.CreateWindow(viewParameters).Id;
						string command = GetShowPopupWindowScript((PopupWindowShowAction)action, viewParameters, wondowId);
						action.RegisterClientScriptOnExecute("NavigateToViewScript", command);
					}
				}
				var clientScriptOnExecute = action.GetClientScriptOnExecute();
				// Each registered script becomes its own LogicEval, in the order of Values. With
				// no scripts, a single call runs the server-side processing script.
				if(clientScriptOnExecute != null) {
					AddToCalls(calls, clientScriptOnExecute.Values);
				} else {
					calls.Add(new LogicEval() {
						Expr = action.GetProcessActionOnServerScript()
					});
				}
			}
			return calls.ToArray();
		}
		/// <summary>
		/// Doubled braces are escapes for string.Format. A ListView also gets a DataSourceUrl: the
		/// property data source URL for a PropertyCollectionSource, otherwise the literal null, so
		/// window "w1" gives navigateToView('w1', { RootViewModel: {...}, DataSourceUrl: null }).
		/// </summary>
		public string GetShowPopupWindowScript(PopupWindowShowAction action, ShowViewParameters parameters, string windowId) {
			if(parameters.CreatedView is ListView) {
				string sourceUrl = null;
				ListView view = (ListView)parameters.CreatedView;
				if(view.CollectionSource is PropertyCollectionSource) {
					var source = (PropertyCollectionSource)view.CollectionSource;
					// Throws InvalidCastException if the controller's frame is not a MobileWindow.
					ViewModelManager viewModelManager = ((MobileWindow)action.Controller.Frame).ViewModelManager;
					string masterObjectGetter = action.GetClientScriptMasterObjectGetter();
					sourceUrl = MobileListEditorsHelper.CalculatePropertyDataSourceUrl(source, viewModelManager, masterObjectGetter);
				}
				return string.Format(
				@"$functions.navigateToView('{0}', 
                                {{ 
                                  RootViewModel: {1},
                                  DataSourceUrl: {2}
                                }});", windowId, GetRootViewModelParameterString(action.Id, "actionParameter"), sourceUrl ?? "null");
			} else {
				return string.Format(
				@"$functions.navigateToView('{0}', 
                                {{ 
                                  RootViewModel: {1}
                                }});", windowId, GetRootViewModelParameterString(action.Id, "actionParameter"));
			}
		}
		public static LogicParameter CreateRootViewModelParameter(string actionId, string parameter) {
			return new LogicParameter {
				Name = "RootViewModel",
				ValueExpr = GetRootViewModelParameterString(actionId, parameter)
			};
		}
		/// <summary>
		/// actionId is quoted as a string while parameter goes in unquoted as an expression:
		/// ("Save", "actionParameter") yields ClickedActionId: 'Save', ClickedActionParameter:
		/// actionParameter.
		/// </summary>
		public static string GetRootViewModelParameterString(string actionId, string parameter) {
			return string.Format(
			@"{{
                                                       name : $model.name,
                                                       CurrentObject : $model.CurrentObject,
                                                       ClickedActionId: '{0}',
                                                       ClickedActionParameter: {1},
                                                       SelectedItems: $model.SelectedItems,
                                                       SelectedObjects: $model.SelectedObjects,
                                                       RootViewModel: $model.RootViewModel
                                                   }}",
			actionId, parameter);
		}
		private EventHandler<CustomizeMethodEventArgs> customizeMethod;
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler<CustomizeMethodEventArgs> CustomizeMethod {
			// Lock-free subscribe: combines the handler into a snapshot and stores the result only
			// if the field still holds that snapshot, retrying from the fresh value otherwise;
			// remove works the same way.
			add {
				EventHandler<CustomizeMethodEventArgs> handler = customizeMethod;
				EventHandler<CustomizeMethodEventArgs> newHander;
				do {
					newHander = handler;
					EventHandler<CustomizeMethodEventArgs> combined = (EventHandler<CustomizeMethodEventArgs>)System.Delegate.Combine(newHander, value);
					handler = System.Threading.Interlocked.CompareExchange(ref customizeMethod, combined, newHander);
				} while(handler != newHander);
			}
			remove {
				EventHandler<CustomizeMethodEventArgs> handler = customizeMethod;
				EventHandler<CustomizeMethodEventArgs> newHander;
				do {
					newHander = handler;
					EventHandler<CustomizeMethodEventArgs> removed = (EventHandler<CustomizeMethodEventArgs>)System.Delegate.Remove(newHander, value);
					handler = System.Threading.Interlocked.CompareExchange(ref customizeMethod, removed, newHander);
				} while(handler != newHander);
			}
		}
		internal virtual void OnCustomizeMethod(CustomizeMethodEventArgs args) {
			if(customizeMethod != null) {
				customizeMethod(this, args);
			}
		}
		/// <summary>
		/// Fills in a missing Method, Logic or Calls array, then appends one LogicEval per script
		/// after the existing calls: two calls plus three scripts gives five, the original two
		/// first.
		/// </summary>
		public static Method AddToMethod(Method method, IEnumerable<string> scripts) {
			if(method == null) {
				method = new Method();
			}
			if(method.Logic == null) {
				method.Logic = new Logic();
			}
			if(method.Logic.Calls == null) {
				method.Logic.Calls = new LogicCall[] { };
			}
			var calls = new List<LogicCall>(method.Logic.Calls);
			AddToCalls(calls, scripts);
			method.Logic.Calls = calls.ToArray();
			return method;
		}
		private static void AddToCalls(ICollection<LogicCall> calls, IEnumerable<string> scripts) {
			foreach(string script in scripts) {
				calls.Add(new LogicEval {
					Expr = script
				});
			}
		}
		/// <summary>
		/// Wraps one function body as the only call of a Method with the standard three variables.
		/// </summary>
		internal static Method GetMethodFromJScript(string jsFunctionBody) {
			return GetPredefinedMethod(new[] { new LogicEval { Expr = jsFunctionBody } });
		}
	}
}
