/*
 * Supplies the smart-tag lines for DashboardControl: the base lines, an editor for DashboardSource
 * and the "Set Dashboard Source" action menu.
 */
namespace DevExpress.DashboardWpf.Design {
    using System.Windows;
    using DevExpress.Design.SmartTags;
    using DevExpress.Xpf.Core.Design;

    public sealed class DashboardPropertyLinesProvider : PropertyLinesProviderBase {
        public DashboardPropertyLinesProvider()
            : base(typeof(DashboardControl), PropertyTarget.Properties) {
        }

        protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(
            FrameworkElementSmartTagPropertiesViewModel viewModel) {
            var result = base.GetPropertiesImpl(viewModel);
            // Each entry is a factory, so new view models and a new menu context are built from
            // the given view model each time the lines are created.
            result.Add(() => new ObjectPropertyLineViewModel(viewModel, DependencyPropertyHelper.GetPropertyName(() => DashboardControl.DashboardSourceProperty)), PropertyTarget.Properties);
            result.Add(() => new CreateDashboardActionListPropertyLineViewModel(new CreateDashboardActionListPropertyLineContext(viewModel)) {
                Text = "Set Dashboard Source"
            }, PropertyTarget.Properties);
            return result;
        }
    }
}
