/*
 * Adapts linking objects into collections for mobile. Changes are committed automatically. A link
 * view opened from a lookup without a master object is an empty list in lookup mode. While the
 * client application is being generated, the link action reads its master object from
 * RootViewModel.CurrentObject in the client view model.
 */
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Actions;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileLinkUnlinkController : LinkUnlinkController {
		public MobileLinkUnlinkController() {
			AutoCommit = true;
		}
		protected override ListView CreateLinkViewCore() {
			if(LookUpEditorHelper != null && MasterObject == null) {
				ListView linkView = LookUpEditorHelper.CreateEmptyListView(MasterObjectType);
				SetLookupMode(linkView.CollectionSource as LookupEditPropertyCollectionSource);
				return linkView;
			}
			return base.CreateLinkViewCore();
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			MobileApplication mobileApplication = (MobileApplication)Application;
			if(mobileApplication.ClientApplicationCreating) {
				ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
				LinkAction.SetClientScriptMasterObjectGetter(viewModelManager.BindToModel("RootViewModel.CurrentObject"));
			}
		}
	}
}
