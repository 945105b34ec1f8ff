/*
 * Adds one smart tag line to ReportDesignerBrowserView: a boolean toggle for the property that
 * closes the window when the last tab is closed. The provider is registered in RegisterMetadata's
 * static constructor and targets the element itself.
 */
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
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Reports.UserDesigner;
using System.Windows.Media.Converters;
namespace DevExpress.Xpf.Reports.UserDesigner.Design {
	internal sealed class ReportDesignerBrowserViewPropertyLineProvider : PropertyLinesProviderBase {
		public ReportDesignerBrowserViewPropertyLineProvider() : base(typeof(ReportDesignerBrowserView), PropertyTarget.Element) {
		}
		/// <summary>
		/// Factories are stored rather than view models, so a line is built only when its factory
		/// is invoked; the property name comes from the property expression instead of a string
		/// literal.
		/// </summary>
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			var result = new SmartTagLineViewModelFactoryList();
			result.Add(() => new BooleanPropertyLineViewModel(viewModel, DependencyPropertyHelper.GetPropertyName(() => ReportDesignerBrowserView.CloseWindowWhenLastTabIsClosedProperty)));
			return result;
		}
	}
}
