/*
 * Builds the smart tag lines for DiagramDesignerControl. The protected base constructor makes the
 * base provider build its diagram lines for this control type, and a Designer Options group is
 * appended after them.
 */
using DevExpress.Design.SmartTags;
using DevExpress.Design.Surface;
using System.ComponentModel;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Core.Design;


namespace DevExpress.Xpf.Diagram.Design {
	sealed class DiagramDesignerPropertyLineProvider : DiagramPropertyLineProvider {
		public DiagramDesignerPropertyLineProvider()
			: base(typeof(DiagramDesignerControl)) {
		}
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lines = base.GetPropertiesImpl(viewModel);
			// Lines are added as factories, so each view model is created only when the smart tag
			// builds it. These lines always come after every base line.
			lines.Add(() => new SeparatorLineViewModel(viewModel) { Text = "Designer Options" });
			lines.Add(() => new EnumPropertyLineViewModel(viewModel, DiagramControl.PropertiesPanelVisibilityProperty.Name, typeof(PropertiesPanelVisibility)));
			lines.Add(() => new EnumPropertyLineViewModel(viewModel, DiagramControl.ToolboxVisibilityProperty.Name, typeof(ToolboxVisibility)));
			return lines;
		}
	}
}
