/*
 * Supplies design-time metadata for the assembly that holds ReportDesigner, with toolbox entries
 * under the Reporting category. The static constructor registers smart tag property line providers
 * for ReportDesigner and ReportDesignerBrowserView. The attribute table then attaches the
 * parent-selecting adorner provider to both view classes and a default initializer to
 * ReportDesigner.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Design.Subset;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.PropertyEditing;
using DevExpress.Xpf.Core.Design;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.ComponentModel.Design;
using DevExpress.Data.Design;
using System.Reflection;
using DevExpress.Design.SmartTags;
using Microsoft.Windows.Design.Policies;
using DevExpress.Xpf.Reports.UserDesigner;
namespace DevExpress.Xpf.Reports.UserDesigner.Design {
	internal class RegisterMetadata : MetadataProviderBase {
		protected override Assembly RuntimeAssembly { get { return typeof(ReportDesigner).Assembly; } }
		protected override string ToolboxCategoryPath { get { return "Reporting"; } }
		/// <summary>
		/// Runs once, before the type is first used, so each provider is registered a single time.
		/// </summary>
		static RegisterMetadata() {
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new ReportDesignerPropertyLineProvider(), true);
			FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new ReportDesignerBrowserViewPropertyLineProvider(), true);
		}
		protected override void PrepareAttributeTable(AttributeTableBuilder builder) {
			base.PrepareAttributeTable(builder);
			RegisterFeatures(builder);
		}
		void RegisterFeatures(AttributeTableBuilder builder) {
			builder.AddCustomAttributes(typeof(ReportDesignerBrowserView), new FeatureAttribute(typeof(HookDesignerViewAdornerProvider)));
			builder.AddCustomAttributes(typeof(ReportDesignerClassicView), new FeatureAttribute(typeof(HookDesignerViewAdornerProvider)));
			builder.AddCustomAttributes(typeof(ReportDesigner), new FeatureAttribute(typeof(ReportDesignerDefaultInitializer)));
		}
	}
	public class ReportDesignerDefaultInitializer : DefaultInitializer {
		/// <summary>
		/// Runs after the base defaults when a ReportDesigner item is initialized, and makes sure
		/// the project containing the item references the parser assembly named below.
		/// </summary>
		public override void InitializeDefaults(ModelItem item) {
			base.InitializeDefaults(item);
			const string DXCodeParserAssemblyName = "DevExpress.CodeParser.v17.2, Version=17.2.7.0, Culture=neutral, PublicKeyToken=b88d1754d700e49a";
			ProjectReferencesHelper.EnsureAssemblyReferenced(XpfModelItem.FromModelItem(item), DXCodeParserAssemblyName, false);
		}
	}
}
