/*
 * Design-time helpers that give a diagram control a ribbon or a docking layout inside the
 * designer. Both creation methods run inside a named designer transaction. They reuse matching
 * components already in the diagram's container, found with FindComponent, and create any missing
 * ones through the designer host. Edits to components are wrapped in DoAction so that change
 * notifications surround them. After the commit, the smart panel can optionally be refreshed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using DevExpress.XtraDiagram.Bars;
using DevExpress.XtraDiagram.Docking;
using DevExpress.XtraDiagram.Utils;
using DevExpress.Utils.Design;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.Utils.Commands;
using System.Windows.Forms;
using DevExpress.Diagram.Core.Localization;


namespace DevExpress.XtraDiagram.Design {
    public class DiagramDesignUtils {
		/// <summary>
		/// Returns the first component in the owner's container that casts to T, in container
		/// order, so with several matches the rest are ignored. It returns null when there is no
		/// owner, no container or no match.
		/// </summary>
		public static T FindComponent<T>(Component owner) where T : class {
			if(owner == null || owner.Container == null || owner.Container.Components == null) return null;
			foreach(IComponent current in owner.Container.Components) {
				T tComponent = current as T;
				if(tComponent != null)
					return tComponent;
			}
			return null;
		}
		/// <summary>
		/// Only controls have a parent here; any other component yields null.
		/// </summary>
		internal static Control GetComponentParent(IComponent component) {
			Control control = component as Control;
			if(control != null)
				return control.Parent;
			return null;
		}
		/// <summary>
		/// Raises changing before and changed after the action so the designer is told about the
		/// edit. Without the service, the action still runs, just without notifications.
		/// </summary>
		public static void DoAction(IServiceProvider site, object component, Action action) {
			IComponentChangeService componentChangeService = (IComponentChangeService)site.GetService(typeof(IComponentChangeService));
			if(componentChangeService != null) componentChangeService.OnComponentChanging(component, null);
			action();
			if(componentChangeService != null) componentChangeService.OnComponentChanged(component, null, null, null);
		}
		/// <summary>
		/// Every controller made here has ribbon editor scaling switched on.
		/// </summary>
		static BarAndDockingController CreateBarAndDockingController(IDesignerHost designerHost) {
			BarAndDockingController controller = (BarAndDockingController)designerHost.CreateComponent(typeof(BarAndDockingController));
			controller.PropertiesRibbon.ScaleEditors = true;
			return controller;
		}
		public static void CreateRibbon(DiagramControl diagram, bool refreshSmartPanel) {
			ISite site = diagram.Site;
			IDesignerHost designerHost = (IDesignerHost)site.GetService(typeof(IDesignerHost));
			string transactionName = DiagramControlLocalizer.GetString(DiagramControlStringId.DiagramDesignerTransactionCreateRibbon);
			using(DesignerTransaction transaction = designerHost.CreateTransaction(transactionName)) {
				Control parent = DiagramUtils.GetDiagramParentForRibbon(diagram);
				RibbonControl ribbon = FindComponent<RibbonControl>(diagram);
				// A new ribbon is created when none exists, or when the one found is not already a
				// child of the target parent. In that case the existing ribbon stays where it is.
				if(ribbon == null || (parent != null && !parent.Controls.Contains(ribbon))) {
					ribbon = (RibbonControl)designerHost.CreateComponent(typeof(RibbonControl));
					// The first BarAndDockingController in the container is reused; a new one is
					// created only when none exists.
					BarAndDockingController controller = FindComponent<BarAndDockingController>(diagram) ?? CreateBarAndDockingController(designerHost);
					DevExpress.LookAndFeel.ISupportLookAndFeel lookAndFeelControl = diagram as DevExpress.LookAndFeel.ISupportLookAndFeel;
					if(lookAndFeelControl != null) {
						// Makes the controller's look and feel inherit from the diagram's.
						DoAction(site, controller, () => ((DevExpress.LookAndFeel.UserLookAndFeel)controller.LookAndFeel).ParentLookAndFeel = lookAndFeelControl.LookAndFeel);
					}
					DoAction(site, ribbon, () => ribbon.Controller = controller);
					DiagramUtils.SetupRibbon(ribbon, parent);
					DoAction(site, parent, () => parent.Controls.Add(ribbon));
				}
				// On a RibbonForm, the form's Ribbon is set to the ribbon, whether it was found or
				// created.
				RibbonForm ribbonForm = parent as RibbonForm;
				if(ribbonForm != null) {
					DoAction(site, ribbonForm, () => ribbonForm.Ribbon = ribbon);
				}
				DiagramDesignTimeBarsGenerator barsGenerator = new DiagramDesignTimeBarsGenerator(designerHost, diagram, typeof(RibbonControl));
				DiagramBarsHelper.AddDefaultBars((DevExpress.XtraBars.Commands.Design.RunTimeBarsGenerator<DiagramControl, DiagramCommandId>)barsGenerator);
				DevExpress.XtraBars.Ribbon.RibbonPage page = DiagramUtils.FindPage(ribbon, typeof(DiagramHomeRibbonPage));
				// The home page is selected only when FindPage locates it.
				if(page != null) ribbon.SelectedPage = page;
				transaction.Commit();
				if(refreshSmartPanel) EditorContextHelperEx.RefreshSmartPanel(diagram);
			}
		}
		public static void CreateDocking(DiagramControl diagram, bool refreshSmartPanel) {
			ISite site = diagram.Site;
			IDesignerHost designerHost = (IDesignerHost)site.GetService(typeof(IDesignerHost));
			string transactionName = DiagramControlLocalizer.GetString(DiagramControlStringId.DiagramDesignerTransactionCreateDocking);
			using(DesignerTransaction transaction = designerHost.CreateTransaction(transactionName)) {
				Control parent = diagram.Parent;
				DockManager dockManager = FindComponent<DockManager>(diagram);
				if(dockManager == null)
					dockManager = (DockManager)designerHost.CreateComponent(typeof(DockManager));
				DocumentManager dockDocumentManager = FindComponent<DocumentManager>(diagram);
				if(dockDocumentManager == null)
					dockDocumentManager = (DocumentManager)designerHost.CreateComponent(typeof(DocumentManager));
				// An existing Form on the dock manager wins. Otherwise the diagram's container
				// control is used if it is a ContainerControl, or null if not, since as binds
				// tighter than ??.
				ContainerControl containerControl = dockManager.Form ?? diagram.GetContainerControl() as ContainerControl;
				// Both managers are pointed at the same container.
				dockManager.Form = dockDocumentManager.ContainerControl = containerControl;
				// The change is reported against the diagram's parent, not against the dock
				// manager.
				DoAction(site, parent, () => DockingHelper.SetupDocking(dockManager, diagram));
				transaction.Commit();
				if(refreshSmartPanel) EditorContextHelperEx.RefreshSmartPanel(diagram);
			}
		}
    }
}
