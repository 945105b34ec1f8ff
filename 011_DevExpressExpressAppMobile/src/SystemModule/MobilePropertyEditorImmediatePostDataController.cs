/*
 * Makes immediate-post-data properties trigger a server update from the mobile client, for detail
 * views in Edit mode. It registers a shared CurrentObject_OldImmediatePostDataPropertiesValues
 * model object. For each editor with ImmediatePostData it adds a watcher property, initialized on
 * show, whose JavaScript getter records the property's current value in that object. The getter
 * calls $global.updateModel when the recorded snapshot changed and $model.isUpdateCompleted is
 * true.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Localization;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Mobile.Localization;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobilePropertyEditorImmediatePostDataController : ViewController<DetailView> {
		protected override void OnActivated() {
			base.OnActivated();
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			if(View.GetViewEditMode() == ViewEditMode.Edit) {
				MobileWindow mobileWindow = (MobileWindow)Frame;
				ViewModelManager viewModelManager = mobileWindow.ViewModelManager;
				ModelProperty watchingCollectionOldValues = viewModelManager.RegisterProperty("CurrentObject_OldImmediatePostDataPropertiesValues");
				// Starts as an empty object, so the client begins with no recorded values.
				watchingCollectionOldValues.DefaultValue = new {};
				foreach(MobilePropertyEditor item in View.GetItems<MobilePropertyEditor>()) {
					if(item.ImmediatePostData) {
						ModelProperty watcherModelProperty = mobileWindow.ViewModelManager.RegisterProperty("CurrentObject_" + item.PropertyName.ToClientIdentifier() + "ImmediatePostDataWatcher");
						((MobileWindowTemplate)mobileWindow.Template).RegisterClientScriptOnShow("Initialize" + watcherModelProperty.Name, viewModelManager.BindToModel(watcherModelProperty.Name));
						string collectionKeysProperty = null;
						// For a type with a key member named ID, the suffix becomes '.ID', so a
						// non-null reference is recorded by its key. Without a key member, the
						// suffix stays null, which string.Format writes as empty.
						if(item.MemberInfo.MemberTypeInfo.KeyMember != null) {
							collectionKeysProperty = "." + item.MemberInfo.MemberTypeInfo.KeyMember.Name;
						}
						string currentObjectBindingString = viewModelManager.BindToModel("CurrentObject");
						// Placeholders: {0} is the bound current object, {1} the property name,
						// {2} the key suffix, {3} the old-values object and {4} a null check over
						// the member path; doubled braces are literal braces. Comparing the JSON
						// text before and after recording means only a real value change sends an
						// update.
						watcherModelProperty.Getter = FunctionsManager.GetMethodFromJScript(string.Format(
							@"
                                var oldValuesPropertyString = JSON.stringify({3});
                                if({4}) {{
                                    if(typeof {0}.{1} === 'object' && !!{0}.{1}){{
                                      {3}['{1}'] = {0}.{1}{2};
                                    }}
                                    else{{
                                        {3}['{1}'] = {0}.{1};
                                    }}
                                }}
                                if(JSON.stringify({3}) !== oldValuesPropertyString && $model.isUpdateCompleted) {{ 
                                  $global.updateModel({{ model: $model }}); 
                                }}",
							currentObjectBindingString, item.PropertyName, collectionKeysProperty, viewModelManager.BindToModel(watchingCollectionOldValues.Name), GlobalModelManager.GetCheckForNullPropertiesScript(currentObjectBindingString, item.MemberInfo)));
					}
				}
			}
		}
	}
}
