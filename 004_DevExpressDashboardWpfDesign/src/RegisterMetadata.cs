/*
 * Design-time metadata for the dashboard control. It puts the control in the Data & Analytics
 * toolbox category and attaches DashboardInitializer as a feature so new instances get its
 * defaults. It also registers the smart-tag property lines while the attribute table is prepared.
 */
namespace DevExpress.DashboardWpf.Design {
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Windows.Design.Metadata;
    using Microsoft.Windows.Design.Features;
    using DevExpress.Xpf.Core.Design;
    using DevExpress.DashboardWpf;

    class RegisterMetadata : MetadataProviderBase {
        protected override Assembly RuntimeAssembly { get { return typeof(DashboardControl).Assembly; } }
        protected override string ToolboxCategoryPath { get { return "Data & Analytics"; } }
        protected override void PrepareAttributeTable(AttributeTableBuilder builder) {
            builder.AddCustomAttributes(typeof(DashboardControl), new FeatureAttribute(typeof(DashboardInitializer)));
            DashboardPropertyLineRegistrator.RegisterPropertyLines();
        }
    }
}
