/*
 * Adds smart-tag action lines for an AppointmentLabelMappings object after the lines of the base
 * provider. The first creates the nested "LabelMappings" object when it is unset and then selects
 * it. The second moves the selection back to the data source, and the third removes the data
 * source.
 */
namespace DevExpress.Xpf.Scheduling.Design {
	using System;
	using DevExpress.Design.SmartTags;
	using DevExpress.Xpf.Core.Design;
	internal sealed class AppointmentLabelMappingsPropertyLinesProvider : MappingsPropertyLinesProviderBase {
		public AppointmentLabelMappingsPropertyLinesProvider() : base(typeof(AppointmentLabelMappings)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lineViewModels = base.GetPropertiesImpl(viewModel);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Label Mappings", "LabelMappings", () => new AppointmentLabelMappings()), PropertyTarget.Action);
			lineViewModels.Add(() => new BackToDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			lineViewModels.Add(() => new RemoveDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			return lineViewModels;
		}
	}
}
