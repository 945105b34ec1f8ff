/*
 * Gives DiagramDesignerControl the same defaults as DiagramControl. It reuses that initializer's
 * stencil setup, so both controls start with the same stencils and follow the same order of steps.
 */
using Microsoft.Windows.Design.Model;
using System.Windows;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Design;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Diagram.Native;
namespace DevExpress.Xpf.Diagram.Design {
	class DiagramDesignerControlInitializer : DefaultInitializer {
		public override void InitializeDefaults(ModelItem item, Microsoft.Windows.Design.EditingContext context) {
			base.InitializeDefaults(item, context);
			DiagramControlInitializer.InitializeSelectedStencils(item);
			InitializerHelper.Initialize(item);
		}
	}
}
