/*
 * Registers design-time metadata for the diagram controls. The static constructor registers four
 * smart tag property line providers before any instance is used. The property overrides give the
 * base provider the runtime assembly and the toolbox category path. PrepareAttributeTable attaches
 * the default initializers, lists the item types offered as new children of DiagramControl, and
 * hides three properties from the property grid.
 */
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Features;
using DevExpress.Xpf.Diagram;
using System.Reflection;
using System.ComponentModel;
using DevExpress.Xpf.Core.Design;
using Microsoft.Windows.Design.PropertyEditing;
using DevExpress.Xpf.Data;
using Microsoft.Windows.Design.Interaction;
using DevExpress.Design.Surface;

namespace DevExpress.Xpf.Diagram.Design {
	class RegisterMetadata : DevExpress.Xpf.Core.Design.MetadataProviderBase {
		static RegisterMetadata() {
			// The flag passed is false only for the DiagramControl provider and true for the
			// designer and behavior providers.
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new DiagramPropertyLineProvider(), false);
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new DiagramDesignerPropertyLineProvider(), true);
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new OrgChartBehaviorPropertyLinesProvider(), true);
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new DataBindingBehaviorPropertyLinesProvider(), true);
		}
		protected override Assembly RuntimeAssembly {
			get { return typeof(DiagramDesignerControl).Assembly; }
		}
		protected override string ToolboxCategoryPath {
			get { return "DX.17.2: Data & Analytics"; }
		}
		protected override void PrepareAttributeTable(AttributeTableBuilder builder) {
			base.PrepareAttributeTable(builder);
			// These feature attributes connect each control to the initializer that sets its
			// defaults when it is created in the designer.
			builder.AddCustomAttributes(typeof(DiagramControl), new FeatureAttribute(typeof(DiagramControlInitializer)));
			builder.AddCustomAttributes(typeof(DiagramDesignerControl), new FeatureAttribute(typeof(DiagramDesignerControlInitializer)));
			builder.AddCustomAttributes(typeof(DiagramControl), new NewItemTypesAttribute(
					typeof(DiagramShape),
					typeof(DiagramConnector),
					typeof(DiagramContainer),
					typeof(DiagramContentItem)
				));
			// These properties stay settable in markup but are hidden from the designer's property
			// grid; Theme is still offered as a smart tag line.
			builder.AddAttribute(new BrowsableAttribute(false), typeof(DiagramControl), DiagramControl.ThemeProperty.Name);
			builder.AddAttribute(new BrowsableAttribute(false), typeof(DiagramControl), DiagramControl.LineJumpStyleProperty.Name);
			builder.AddAttribute(new BrowsableAttribute(false), typeof(DiagramShape), DiagramShape.ShapeProperty.Name);
		}
	}
}
