/*
 * Registers the dashboard smart-tag property lines with the shared smart-tag view model.
 * RegisterMetadata calls this while it builds its attribute table.
 */
namespace DevExpress.DashboardWpf.Design {
    using DevExpress.Design.SmartTags;
    using DevExpress.Xpf.Core.Design;

    public static class DashboardPropertyLineRegistrator {
        public static void RegisterPropertyLines() {
            FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(
                new DashboardPropertyLinesProvider(), true);
        }
    }
}
