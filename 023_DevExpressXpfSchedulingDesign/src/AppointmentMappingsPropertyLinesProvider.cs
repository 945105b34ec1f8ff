/*
 * Adds smart-tag action lines for an AppointmentMappings object, placed after the base provider's
 * lines in the order written. Each of the six CustomizeMappingsActionProvider lines names a
 * property path on the selected model item. Each also supplies a factory for the object to assign
 * when that path is unset. The back-to-data-source and remove-data-source commands come last.
 */
using System;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
namespace DevExpress.Xpf.Scheduling.Design {
	internal sealed class AppointmentMappingsPropertyLinesProvider : MappingsPropertyLinesProviderBase {
		public AppointmentMappingsPropertyLinesProvider() : base(typeof(AppointmentMappings)) { }
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			SmartTagLineViewModelFactoryList lineViewModels = base.GetPropertiesImpl(viewModel);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Statuses Mappings", "StatusMappings", () => new AppointmentStatusMappings()), PropertyTarget.Action);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Label Mappings", "LabelMappings", () => new AppointmentLabelMappings()), PropertyTarget.Action);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Resource Mappings", "ResourceMappings", () => new ResourceMappings()), PropertyTarget.Action);
			// These three lines target a nested ItemsSource path, and their factories pre-fill
			// ItemsSource with a new empty collection. The three lines above create bare mappings
			// objects instead.
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Status ItemsSource", "StatusMappings.ItemsSource", () => new StatusMappings() { ItemsSource = new StatusCollection() }), PropertyTarget.Action);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Label ItemsSource", "LabelMappings.ItemsSource", () => new LabelMappings() { ItemsSource = new LabelCollection() }), PropertyTarget.Action);
			lineViewModels.Add(() => new CustomizeMappingsActionProvider(viewModel, "Customize Resource ItemsSource", "ResourceMappings.ItemsSource", () => new ResourceMappings() { ItemsSource = new ResourceCollection() }), PropertyTarget.Action);
			lineViewModels.Add(() => new BackToDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			lineViewModels.Add(() => new RemoveDataSourceCommandProvider(viewModel), PropertyTarget.Action);
			return lineViewModels;
		}
	}
}
