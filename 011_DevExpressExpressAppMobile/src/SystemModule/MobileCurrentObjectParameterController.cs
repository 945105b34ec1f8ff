/*
 * Sets up the client-side CurrentObject property of a mobile view model. Whenever the frame's
 * template changes while a view is shown, RegisterCurrentObjectProperty adds CurrentObject. For
 * detail views it also adds CurrentObjectEdit, backed by an OData store when the type is
 * persistent, and CurrentObjectNew, and routes CurrentObject reads and writes through them in
 * JavaScript. Once view controls exist, OnViewControlsCreated pushes an existing object's key and
 * an IsNewCurrentObject flag into the model.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.SystemModule;
using System;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileCurrentObjectParameterController : ViewController {
		protected internal ModelProperty RegisterCurrentObjectProperty(ViewModelManager viewModelManager, ITypeInfo typeInfo, MobileApplication application) {
			ModelProperty currentObjectProperty = viewModelManager.RegisterProperty("CurrentObject");
			// The '*' observable is added only once, so registering again on the same manager does
			// not duplicate it.
			if(!currentObjectProperty.Observables.Contains("*")) {
				currentObjectProperty.Observables.Add("*");
			}
			if(application != null && Frame.View is DetailView) {
				DataStore dataStore = null;
				// Non-persistent types get no data store, so CurrentObjectEdit is then registered
				// with a null one.
				if(typeInfo.IsPersistent) {
					dataStore = application.DataStoreManager.CreateGlobalODataStore(typeInfo);
				}
				Parameter currentObjectEditParameter = viewModelManager.RegisterParameter("CurrentObjectEdit", dataStore);
				currentObjectEditParameter.DefaultValue = null;
				Parameter currentObjectNewParameter = viewModelManager.RegisterParameter("CurrentObjectNew", null);
				currentObjectNewParameter.DefaultValue = null;
				// The getter prefers the loaded object and falls back to the new one. The setter
				// deep-merges the value into an existing current object with $.extend(true, ...)
				// and otherwise stores it as CurrentObjectNew.
				currentObjectProperty.Getter = "if(!!$model.CurrentObjectEdit) { return $model.CurrentObjectEdit; } else { return $model.CurrentObjectNew; }";
				currentObjectProperty.Setter = "if(!!$model.CurrentObject) {  $.extend(true, $model.CurrentObject, $value); } else { $model.CurrentObjectNew = $value;  }";
			}
			return currentObjectProperty;
		}
		private void Frame_TemplateChanged(object sender, EventArgs e) {
			if(Frame.Template != null && Frame.View != null) {
				RegisterCurrentObjectProperty(((MobileWindowTemplate)Frame.Template).ViewModelManager, Frame.View.ObjectTypeInfo, (MobileApplication)Application);
			}
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			MobileWindow mobileWindow = (MobileWindow)Frame;
			// Only saved objects whose type has a key member send a key; for a key member named
			// ID, the value is written to CurrentObject.ID.
			if(View.CurrentObject != null && !ObjectSpace.IsNewObject(View.CurrentObject) && View.ObjectTypeInfo.KeyMember != null) {
				mobileWindow.ViewModelManager.UpdatePropertyValue("CurrentObject." + View.ObjectTypeInfo.KeyMember.Name, ObjectSpace.GetKeyValue(View.CurrentObject));
			}
			// Counts as new when there is no object, the object is unsaved, or its type is not
			// persistent.
			var isNewObject = View.CurrentObject == null || ObjectSpace.IsNewObject(View.CurrentObject) || !View.ObjectTypeInfo.IsPersistent;
			var modelProperty = mobileWindow.ViewModelManager.RegisterProperty("IsNewCurrentObject");
			mobileWindow.ViewModelManager.UpdatePropertyValue("IsNewCurrentObject", isNewObject);
		}
		protected override void OnActivated() {
			base.OnActivated();
			Frame.TemplateChanged += new EventHandler(Frame_TemplateChanged);
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			Frame.TemplateChanged -= new EventHandler(Frame_TemplateChanged);
		}
	}
}
