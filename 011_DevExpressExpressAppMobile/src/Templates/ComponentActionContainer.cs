/*
 * Builds the client component tree for a container's actions. Each action whose controller is
 * active gets a ComponentActionItem, which creates its control and any extra parts. All of these
 * are gathered into one full-width StackPanel. Localization requests from each item are passed on
 * to the container's own CustomizeLocalizedValue event.
 */
using System.Collections.Generic;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates.ActionContainers;
using DevExpress.ExpressApp.Templates.ActionContainers;
using ComponentModel = DevExpress.ExpressApp.Mobile.MobileModel.Component;

namespace DevExpress.ExpressApp.Mobile.Templates {
	public class ComponentActionContainer : SimpleActionContainer, ISupportLocalizationCustomization {
		/// <summary>
		/// Maps each action to the item built for it in the latest CreateControls call; it is
		/// emptied on every rebuild and on Dispose.
		/// </summary>
		private Dictionary<ActionBase, MobileActionBaseItem> actionItems;
		public ComponentActionContainer(string containerId)
			: base(containerId) {
			actionItems = new Dictionary<ActionBase, MobileActionBaseItem>();
		}
		private void actionItem_CustomizeLocalization(object sender, LocalizeValueEventArgs e) {
			OnCustomizeLocalization(e);
		}
		public ComponentModel CreateControls(ViewModelManager viewModel) {
			List<ComponentModel> controls = new List<ComponentModel>();
			ActionComponentFactory factory = new ActionComponentFactory(viewModel);
			actionItems.Clear();
			// Actions of inactive controllers are skipped. An action listed twice in Actions would
			// make Dictionary.Add throw.
			foreach(ActionBase action in Actions) {
				if(action.Controller.Active) {
					ComponentActionItem item = new ComponentActionItem(factory, action);
					item.CustomizeLocalizedValue += new System.EventHandler<LocalizeValueEventArgs>(actionItem_CustomizeLocalization);
					actionItems.Add(action, item);
					ComponentModel[] itemParts;
					// Each control is widened and given margins, then its extra parts follow it
					// directly in the panel.
					ComponentModel itemControl = item.CreateControl(out itemParts);
					itemControl.Style["width"] = "100%";
					itemControl.Style["margin"] = "0px 10px 10px 10px";
					controls.Add(itemControl);
					if(itemParts != null) {
						controls.AddRange(itemParts);
					}
				}
			}

			return new StackPanel() {
				Components = controls,
				Style = new Dictionary<string, string>() {
					{"width", "100%"}
				}
			};

		}
		public override void Dispose() {
			base.Dispose();
			actionItems.Clear();
		}
		private System.EventHandler<LocalizeValueEventArgs> customizeLocalizedValue;
		/// <summary>
		/// Subscription uses a compare-and-swap retry loop, so concurrent add and remove calls
		/// don't overwrite each other's handler lists.
		/// </summary>
		public event System.EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue {
			add {
				System.EventHandler<LocalizeValueEventArgs> handler = customizeLocalizedValue;
				System.EventHandler<LocalizeValueEventArgs> newHander;
				do {
					newHander = handler;
					System.EventHandler<LocalizeValueEventArgs> combined = (System.EventHandler<LocalizeValueEventArgs>)System.Delegate.Combine(newHander, value);
					handler = System.Threading.Interlocked.CompareExchange(ref customizeLocalizedValue, combined, newHander);
				} while(handler != newHander);
			}
			remove {
				System.EventHandler<LocalizeValueEventArgs> handler = customizeLocalizedValue;
				System.EventHandler<LocalizeValueEventArgs> newHander;
				do {
					newHander = handler;
					System.EventHandler<LocalizeValueEventArgs> removed = (System.EventHandler<LocalizeValueEventArgs>)System.Delegate.Remove(newHander, value);
					handler = System.Threading.Interlocked.CompareExchange(ref customizeLocalizedValue, removed, newHander);
				} while(handler != newHander);
			}
		}
		protected virtual void OnCustomizeLocalization(LocalizeValueEventArgs args) {
			if(customizeLocalizedValue != null) {
				customizeLocalizedValue(this, args);
			}
		}
	}
}
