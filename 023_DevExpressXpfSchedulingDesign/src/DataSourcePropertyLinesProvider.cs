/*
 * Builds the smart-tag lines shown for a DataSource element. The list has two action lines, one to
 * return to the scheduler and one to remove the data source, then four mapping editors, then
 * editors for the four source properties. Each entry is a lambda, so a line view model is only
 * built when its factory is invoked.
 */
using DevExpress.Data.Design;
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Core.Design;
using DevExpress.Xpf.Core.Design.Resources;

namespace DevExpress.Xpf.Scheduling.Design {
    sealed class DataSourcePropertyLinesProvider : PropertyLinesProviderBase {
        /// <summary>
        /// Binds this provider to the DataSource type and places its lines on the Content target.
        /// </summary>
        public DataSourcePropertyLinesProvider() : base(typeof(DataSource), PropertyTarget.Content) { }
        protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
            var list = new SmartTagLineViewModelFactoryList();
            // Lines are added in a fixed sequence: navigation and removal first, then the mapping
            // and source editors.
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new BackToSchedulerCommandProvider(viewModel)), PropertyTarget.Content);
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new RemoveDataSourceCommandProvider(viewModel)), PropertyTarget.Content);           
            // Each mapping action gets a caption, the name of the mapping property it edits, and a
            // factory that creates a new mappings object each time it is called.
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new CustomizeMappingsActionProvider(viewModel, "Customize Appointment Mappings", "AppointmentMappings", () => new AppointmentMappings())), PropertyTarget.Content);
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new CustomizeMappingsActionProvider(viewModel, "Customize Appointment Label Mappings", "AppointmentLabelMappings", () => new AppointmentLabelMappings())), PropertyTarget.Content);
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new CustomizeMappingsActionProvider(viewModel, "Customize Appointment Status Mappings", "AppointmentStatusMappings", () => new AppointmentStatusMappings())), PropertyTarget.Content);
            list.Add(() => ActionPropertyLineViewModel.CreateLine(new CustomizeMappingsActionProvider(viewModel, "Customize Resource Mappings", "ResourceMappings", () => new ResourceMappings())), PropertyTarget.Content);
            // Property names come from the dependency property's Name, so they stay in step with
            // the control's property definitions.
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DataSource.AppointmentsSourceProperty.Name, null, null), PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DataSource.ResourcesSourceProperty.Name, null, null), PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DataSource.AppointmentLabelsSourceProperty.Name, null, null), PropertyTarget.Content);
            list.Add(() => new ObjectPropertyLineViewModel(viewModel, DataSource.AppointmentStatusesSourceProperty.Name, null, null), PropertyTarget.Content);
            return list;
        }
    }
}
