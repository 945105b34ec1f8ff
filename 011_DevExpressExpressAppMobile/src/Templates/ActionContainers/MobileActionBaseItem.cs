/*
 * Base for mobile action items. The caption, image, shortcut and tool-tip setters do nothing.
 * Setting a confirmation message only calls the factory's GetExecuteLogic for the action, and its
 * result is not kept. Derived items use the factory passed to the constructor.
 */
using System;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Mobile.Adapters;
using System.Web;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Localization;
using DevExpress.ExpressApp.Templates;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.ExpressApp.Mobile.Templates;

namespace DevExpress.ExpressApp.Mobile.Templates.ActionContainers {
	public abstract class MobileActionBaseItem : ActionBaseItem {
		protected ActionComponentFactory factory;
		public MobileActionBaseItem(ActionComponentFactory factory, ActionBase action)
			: base(action) {
			this.factory = factory;
		}
		protected override void SetCaption(string caption) {
		}
		protected override void SetConfirmationMessage(string message) {
			factory.GetExecuteLogic(Action);
		}
		protected override void SetImage(ImageInfo imageInfo) {
		}
		protected override void SetShortcut(string shortcutString) {
		}
		protected override void SetToolTip(string toolTip) {
		}
	}
}
