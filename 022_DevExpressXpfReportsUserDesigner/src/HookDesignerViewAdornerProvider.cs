/*
 * Selects the parent of a designer element whenever this adorner provider is activated on it.
 * Activate records the element and then resolves its designer view. Setting the view runs a
 * handler that needs both values and queues the selection on the dispatcher rather than running it
 * at once.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policies;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Design.Subset;
namespace DevExpress.Xpf.Reports.UserDesigner.Design {
	[UsesItemPolicy(typeof(SmartTagAdornerSelectionPolicy))]
	public class HookDesignerViewAdornerProvider : AdornerProvider {
		DesignerView designerView;
		protected DesignerView DesignerView {
			get { return designerView; }
			private set {
				if(designerView == value)
					return;
				DesignerView oldValue = designerView;
				designerView = value;
				OnDesignerViewChanged(oldValue);
			}
		}
		ModelItem adornedElement;
		protected ModelItem AdornedElement {
			get { return adornedElement; }
			private set {
				if(adornedElement == value)
					return;
				adornedElement = value;
			}
		}
		/// <summary>
		/// The element must be set before DesignerView, because the DesignerView setter runs the
		/// handler, which returns early while AdornedElement is null.
		/// </summary>
		protected override void Activate(ModelItem item) {
			base.Activate(item);
			AdornedElement = item;
			DesignerView = DesignerView.FromContext(item.Context);
		}
		/// <summary>
		/// Clearing DesignerView first makes the handler return at once, so deactivation never
		/// triggers a selection.
		/// </summary>
		protected override void Deactivate() {
			DesignerView = null;
			AdornedElement = null;
			base.Deactivate();
		}
		void OnDesignerViewChanged(DesignerView oldValue) {
			if(DesignerView == null || AdornedElement == null)
				return;
			ModelItem itemToSelect = AdornedElement.Parent;
			if(itemToSelect == null)
				return;
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => {
				SelectionOperations.SelectOnly(Context, itemToSelect);
			}));
		}
	}
}
