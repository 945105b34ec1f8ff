/*
 * Sets design-time defaults when a DiagramControl is created in the designer. The base defaults
 * run first. Then the stencils and bar layout are set in one model edit, and the shared
 * initializer helper runs last.
 */
using Microsoft.Windows.Design.Model;
using System.Windows;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Design;
namespace DevExpress.Xpf.Diagram.Design {
	class DiagramControlInitializer : DefaultInitializer {
		internal static void InitializeSelectedStencils(ModelItem item) {
			// Both changes sit in one editing scope so they form a single edit; Complete commits
			// them before the scope is disposed.
			using(ModelEditingScope transaction = item.BeginEdit("Initializing")) {
				item.Properties[DiagramControl.SelectedStencilsProperty.Name].SetValue("BasicShapes, BasicFlowchartShapes");
				BarManagerDesignTimeHelper.ResetLayout(item);
				transaction.Complete();
			}
		}
		public override void InitializeDefaults(ModelItem item, Microsoft.Windows.Design.EditingContext context) {
			base.InitializeDefaults(item, context);
			InitializeSelectedStencils(item);
			InitializerHelper.Initialize(item);
		}
	}
}
