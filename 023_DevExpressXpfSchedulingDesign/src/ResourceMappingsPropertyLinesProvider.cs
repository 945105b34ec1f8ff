/*
 * Adds smart-tag action lines for a ResourceMappings object after the base provider's lines. Two
 * commands create the nested "ColorMappings" and "LabelMappings" objects when unset and then
 * select them. The back-to-data-source and remove-data-source commands follow. Each entry is a
 * factory lambda that captures the same viewModel as its context.
 */
namespace DevExpress.Xpf.Scheduling.Design {
	using System;
	using DevExpress.Design.SmartTags;
	using DevExpress.Xpf.Core.Design;
	internal sealed class ResourceMappingsPropertyLinesProvider : MappingsPropertyLinesProviderBase {
		public ResourceMappingsPropertyLinesProvider() : base(typeof(ResourceMappings)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lineViewModels = base.GetPropertiesImpl(viewModel);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Color Mappings", "ColorMappings", () => new ColorResourceMappings()), PropertyTarget.Action);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Label Mappings", "LabelMappings", () => new AppointmentLabelMappings()), PropertyTarget.Action);
			lineViewModels.Add(() => new BackToDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			lineViewModels.Add(() => new RemoveDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			return lineViewModels;
		}
	}
}
