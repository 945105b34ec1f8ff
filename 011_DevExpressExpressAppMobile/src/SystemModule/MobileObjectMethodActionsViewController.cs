/*
 * Also commits after object method actions that run in a detail view shown in read-only View mode.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileObjectMethodActionsViewController : ObjectMethodActionsViewController {
		protected override bool NeedCommitChanges() {
			return base.NeedCommitChanges() || (View is DetailView && ((DetailView)View).ViewEditMode == ViewEditMode.View);
		}
	}
}
