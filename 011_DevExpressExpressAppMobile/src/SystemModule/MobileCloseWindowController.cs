/*
 * Mirrors a mobile window's closing into its client view model. On activation the controller
 * subscribes to the window's Closed event, and the handler registers an IsClosed property and sets
 * it to the window's IsClosed flag. Deactivation removes the subscription so the handler does not
 * stay attached to the window.
 */
using System;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Actions;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileCloseWindowController : WindowController {
		protected override void OnActivated() {
			base.OnActivated();
			((MobileWindow)Window).Closed += MobileCloseWindowController_Closed;
		}
		private void MobileCloseWindowController_Closed(object sender, EventArgs e) {
			ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
			ModelProperty isClosedProperty = viewModelManager.RegisterProperty("IsClosed");
			viewModelManager.UpdatePropertyValue(isClosedProperty.Name, ((MobileWindow)Frame).IsClosed);
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			((MobileWindow)Window).Closed -= MobileCloseWindowController_Closed;
		}
	}
}
