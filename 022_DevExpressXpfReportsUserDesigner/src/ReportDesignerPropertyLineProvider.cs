/*
 * Builds the smart tag for ReportDesigner from four lines: a DocumentSource editor, a hidden
 * separator, a picker for the View property, and nested lines for whichever view is set. The
 * nested view model type adds nothing of its own and passes its context and property name to its
 * base.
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
using DevExpress.Design.SmartTags;
using DevExpress.Xpf.Reports.UserDesigner;
namespace DevExpress.Xpf.Reports.UserDesigner.Design {
	internal sealed class ReportDesignerPropertyLineProvider : PropertyLinesProviderBase {
		public ReportDesignerPropertyLineProvider() : base(typeof(ReportDesigner), PropertyTarget.Element) {
		}
		protected override SmartTagLineViewModelFactoryList GetPropertiesImpl(FrameworkElementSmartTagPropertiesViewModel viewModel) {
			// Lines appear in the order their factories are added here.
			var result = new SmartTagLineViewModelFactoryList();
			result.Add(() => new ObjectPropertyLineViewModel(viewModel, DependencyPropertyHelper.GetPropertyName(() => ReportDesigner.DocumentSourceProperty)));
			// A separator with its line hidden sits between the document source and the view
			// settings.
			result.Add(() => new SeparatorLineViewModel(viewModel) { IsLineVisible = false });
			// The picker offers only the browser and classic views as values of type
			// ReportDesignerViewBase.
			result.Add(() => new ItemListPropertyLineViewModel(viewModel, DependencyPropertyHelper.GetPropertyName(() => ReportDesigner.ViewProperty), typeof(ReportDesignerViewBase), DXTypeInfoInstanceSource.FromTypeList(new Type[] { typeof(ReportDesignerBrowserView), typeof(ReportDesignerClassicView) })));
			// Shows the lines of the object currently assigned to View, nested beneath the picker.
			result.Add(() => new ReportDesignerViewNestedPropertyLinesViewModel(viewModel, DependencyPropertyHelper.GetPropertyName(() => ReportDesigner.ViewProperty)));
			return result;
		}
	}
	internal sealed class ReportDesignerViewNestedPropertyLinesViewModel : NestedPropertyLinesViewModel {
		public ReportDesignerViewNestedPropertyLinesViewModel(IPropertyLineContext context, string nestedProperty) : base(context, nestedProperty) { }
	}
}
