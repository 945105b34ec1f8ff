/*
 * Sets design-time defaults when a dashboard control is added: a minimum height of 150, cleared
 * alignments, then the shared DevExpress initialization.
 */
namespace DevExpress.DashboardWpf.Design {
    using Microsoft.Windows.Design.Model;
    using Microsoft.Windows.Design.Metadata;
    using DevExpress.Xpf.Design;
    using DevExpress.Mvvm.UI;
    using System.Windows;

    public class DashboardInitializer : DefaultInitializer {
        readonly double defaulMinHeight = 150;
        public override void InitializeDefaults(ModelItem item) {
            item.Properties[FrameworkElement.MinHeightProperty.Name].SetValue(defaulMinHeight);
            // Clearing the alignments, rather than setting them, leaves them at their default
            // values.
            item.Properties[FrameworkElement.VerticalAlignmentProperty.Name].ClearValue();
            item.Properties[FrameworkElement.HorizontalAlignmentProperty.Name].ClearValue();
            InitializerHelper.Initialize(item);
        }
    }
}
