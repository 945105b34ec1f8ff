/*
 * Keeps the optimistic lock value of a detail view's object in step between server and mobile
 * client. After each commit, the object's OptimisticLockFieldInDataLayer member value is pushed
 * into the client model as CurrentObject.OptimisticLockFieldInDataLayer, and the restore handler
 * copies it back. Committed is hooked on activation and ViewModelRestored once controls are
 * created. Both are unhooked on deactivation.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileOptimisticLockingController : ViewController {
		/// <summary>
		/// Name shared by the object member and the client model key; both handlers leave a type
		/// without a member of this name alone.
		/// </summary>
		public const string OptimisticLockFieldInDataLayerField = "OptimisticLockFieldInDataLayer";
		public MobileOptimisticLockingController()
			: base() {
			TargetViewType = ViewType.DetailView;
		}
		/// <summary>
		/// When the client view model is restored, the lock field value sent back by the client is
		/// written into the server object. This lets the save compare it against the stored
		/// version. As in the commit handler, nothing is written when FindMember returns null.
		/// </summary>
		private void ViewModelManager_ViewModelRestored(object sender, EventArgs e) {
			if(View.CurrentObject != null) {
				IDictionary<string, object> values = DictionaryHelper.TryGetValue<IDictionary<string, object>>(((ViewModelManager)sender).Values, "CurrentObject");
				// A missing CurrentObject entry or missing lock key leaves the object unchanged.
				if(values != null && values.ContainsKey(OptimisticLockFieldInDataLayerField)) {
					object optimisticLockingValue = values[OptimisticLockFieldInDataLayerField];
					IMemberInfo optimisticLockFieldMember = View.ObjectTypeInfo.FindMember(OptimisticLockFieldInDataLayerField);
					if(optimisticLockFieldMember != null) {
						optimisticLockFieldMember.SetValue(View.CurrentObject, optimisticLockingValue);
					}
				}
			}
		}
		private void ObjectSpace_Committed(object sender, EventArgs e) {
			if(View.CurrentObject != null) {
				ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
				IMemberInfo optimisticLockFieldMember = View.ObjectTypeInfo.FindMember(OptimisticLockFieldInDataLayerField);
				if(optimisticLockFieldMember != null) {
					object optimisticLockingValue = optimisticLockFieldMember.GetValue(View.CurrentObject);
					viewModelManager.UpdatePropertyValue("CurrentObject." + OptimisticLockFieldInDataLayerField, optimisticLockingValue);
				}
			}
		}
		protected override void OnActivated() {
			base.OnActivated();
			ObjectSpace.Committed += new EventHandler(ObjectSpace_Committed);
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			ViewModelManager viewModelManager = ((MobileWindowTemplate)Frame.Template).ViewModelManager;
			viewModelManager.ViewModelRestored += new EventHandler<EventArgs>(ViewModelManager_ViewModelRestored);
		}
		protected override void OnDeactivated() {
			base.OnDeactivated();
			// Unsubscribing with a new delegate instance works because delegate equality compares
			// target and method.
			ObjectSpace.Committed -= new EventHandler(ObjectSpace_Committed);
			// The restore handler is removed from the template's manager only if a template is
			// still set.
			if(Frame.Template != null) {
				ViewModelManager viewModelManager = ((MobileWindowTemplate)Frame.Template).ViewModelManager;
				viewModelManager.ViewModelRestored -= new EventHandler<EventArgs>(ViewModelManager_ViewModelRestored);
			}
		}
	}
}
