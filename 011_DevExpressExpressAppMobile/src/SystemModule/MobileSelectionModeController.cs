/*
 * Lets a mobile list switch between no selection and multiple selection. When a list view's
 * control is a List, a SelectionMode model property is registered and bound to the control. It
 * starts as multiple in lookup windows and none elsewhere. Holding an item toggles the mode and
 * resets the selected items.
 */
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileSelectionModeController : ViewController<ListView> {
		public MobileSelectionModeController() {
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			List control = View.Control as List;
			if(control != null) {
				ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
				ModelProperty contextProperty = viewModelManager.RegisterProperty("SelectionMode");
				if(Frame.Context == TemplateContext.LookupWindow) {
					contextProperty.DefaultValue = "multiple";
				}
				else {
					contextProperty.DefaultValue = "none";
				}
				string bindToModel = viewModelManager.BindToModel(contextProperty.Name);
				control.SelectionMode = bindToModel;
				// {0} is the bound SelectionMode expression. Entering multiple mode selects the
				// held item alone. In a grouped list it instead selects a group record keyed by
				// walking the dot-separated grouping path on the item; for 'Customer.Name' it
				// reads $data.Customer.Name, stopping at the first undefined step. Leaving
				// multiple mode clears the selection.
				control.OnItemHold = FunctionsManager.GetMethodFromJScript(string.Format(@"{0} = ({0} == 'multiple' ? 'none' : 'multiple'); 
                                    if({0} =='multiple') {{
                                          if (!$model.IsGrouped){{
                                                $model.SelectedItems = [$data];
                                          }}
                                          else{{
                                                var groupingPropertyPath  =  $model.listViewDataSource.group();
                                                var groupingPropertyValue = $data; 
                                                groupingPropertyPath.split('.').some(function(partOfPath){{ 
                                                     groupingPropertyValue = groupingPropertyValue[partOfPath];
                                                     return groupingPropertyValue == undefined;
                                                }}); 
                                                $model.SelectedItems = [{{items:[$data],key:groupingPropertyValue}}];
                                          }}
                                    }}
                                    else {{
                                        $model.SelectedItems = [];
                                    }}" 
					, bindToModel));
			}
		}
	}
}
