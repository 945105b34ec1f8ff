using System;
using System.Linq;
using System.Collections.Generic;

using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData;

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Views.WinForms.Outlook {
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
	public class ElementView_Outlook: ElementView_OutlookBase, IT4Template {
		public virtual string TransformText() {
			var templateInfo = this.GetTemplateInfo();
			var viewModelData = templateInfo.Properties["IViewModelInfo"] as EntityViewModelData;
			var viewName = templateInfo.Properties["ViewName"].ToString();
			var layoutCustomizationPath = templateInfo.Properties["Namespace"].ToString() + "." + viewName;
			var viewModelPath = viewModelData.Namespace + "." + viewModelData.Name;
			var bindingSourceName = char.ToLowerInvariant(viewName[0]) + viewName.Substring(1) + "BindingSource";

			var generatedLookups = templateInfo.Properties["GeneratedLookups"] as List<PropertyEditorInfo>;
			var isVisualBasicProject = (bool)templateInfo.Properties["IsVisualBasic"];

			#region "CS Template"
			if(!isVisualBasicProject) {
				Write("using System;\r\nusing System.Linq;\r\nusing System.Collections.Generic;\r\nusing DevExpress.XtraEditors;\r\nusing DevExpress.Utils.MVVM;\r\nusing DevExpress.Utils.MVVM.Services;\r\nusing DevExpress.XtraGrid.Views.Grid;\r\nusing DevExpress.XtraGrid.Views.Base;\r\n\r\nnamespace ");
				Write(ToStringHelper.ToStringWithCulture(layoutCustomizationPath));
				Write("{\r\n    public partial class ");
				Write(ToStringHelper.ToStringWithCulture(viewName));
				Write(" : XtraUserControl {\r\n        public ");
				Write(ToStringHelper.ToStringWithCulture(viewName));
				Write("() {\r\n            InitializeComponent();\r\n\t\t\tif(!mvvmContext.IsDesignMode)\r\n\t\t\t\tInitBindings();\r\n\t\t}\r\n\t\tvoid InitBindings() {\r\n\t\t    var fluentAPI = mvvmContext.OfType<");
				Write(ToStringHelper.ToStringWithCulture(viewModelPath));
				Write(">();\r\n\t\t\tfluentAPI.WithEvent(this, \"Load\").EventToCommand(x => x.OnLoaded());\r\n            fluentAPI.SetObjectDataSourceBinding(\r\n                ");
				Write(ToStringHelper.ToStringWithCulture(bindingSourceName));
				Write(", x => x.");
				Write(ToStringHelper.ToStringWithCulture(viewModelData.EntityPropertyName));
				Write(", x => x.Update());\r\n\t\t\t");
				foreach(var detailsData in viewModelData.LookUpTables) {
					var gridControlName = detailsData.LookUpCollectionPropertyAssociationName + "GridControl";
					var gridViewName = detailsData.LookUpCollectionPropertyAssociationName + "GridView";
					var posMenuName = detailsData.LookUpCollectionPropertyAssociationName + "PopUpMenu";
					var propertyName = GetLookUpPropertyName(viewModelData, detailsData);
					Write("\t\t\t#region ");
					Write(ToStringHelper.ToStringWithCulture(detailsData.LookUpCollectionPropertyAssociationName));
					Write(" Detail Collection\r\n\t\t\t// We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedRowRandle in two-way manner\r\n            fluentAPI.WithEvent<GridView, FocusedRowObjectChangedEventArgs>(");
					Write(ToStringHelper.ToStringWithCulture(gridViewName));
					Write(", \"FocusedRowObjectChanged\")\r\n                .SetBinding(x => x.");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(".SelectedEntity,\r\n                    args => args.Row as ");
					Write(ToStringHelper.ToStringWithCulture(detailsData.EntityTypeFullName));
					Write(",\r\n                    (gView, entity) => gView.FocusedRowHandle = gView.FindRow(entity));\r\n\t\t\t");
					if(detailsData.HasEntityEditProperty()) {
						Write("\t\t\t// We want to proceed the Edit command when row double-clicked\r\n\t\t\tfluentAPI.WithEvent<RowClickEventArgs>(");
						Write(ToStringHelper.ToStringWithCulture(gridViewName));
						Write(", \"RowClick\")\r\n\t\t\t\t\t\t.EventToCommand(\r\n\t\t\t\t\t\t    x => x.");
						Write(ToStringHelper.ToStringWithCulture(propertyName));
						Write(".Edit(null), x => x.");
						Write(ToStringHelper.ToStringWithCulture(propertyName));
						Write(".SelectedEntity,\r\n\t\t\t\t\t\t    args => (args.Clicks == 2) && (args.Button == System.Windows.Forms.MouseButtons.Left));\r\n\t\t\t");
					}
					Write("\t\t\t//We want to show PopupMenu when row clicked by right button\r\n\t\t\t");
					Write(ToStringHelper.ToStringWithCulture(gridViewName));
					Write(".RowClick += (s, e) => {\r\n                if(e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Right) {\r\n                    ");
					Write(ToStringHelper.ToStringWithCulture(posMenuName));
					Write(".ShowPopup(");
					Write(ToStringHelper.ToStringWithCulture(gridControlName));
					Write(".PointToScreen(e.Location), s);\r\n                }\r\n            };\r\n\t\t\t// We want to show the ");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(" collection in grid and react on this collection external changes (Reload, server-side Filtering)\r\n\t\t\tfluentAPI.SetBinding(");
					Write(ToStringHelper.ToStringWithCulture(gridControlName));
					Write(", g => g.DataSource, x => x.");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(".Entities);\r\n\t\t\t\t\r\n\t\t\t\t");
					foreach(var commandData in detailsData.Commands) {
						var commandNameSpecial = commandData.CommandPropertyName.Remove(commandData.CommandPropertyName.Length - 7, 7);
						var commandName = detailsData.LookUpCollectionPropertyAssociationName + commandNameSpecial;
						Write("\t\t\t\t\t");
						if(string.IsNullOrEmpty(commandData.ParameterPropertyName)) {
							Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
							Write(ToStringHelper.ToStringWithCulture(commandName));
							Write(", x => x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".");
							Write(ToStringHelper.ToStringWithCulture(commandNameSpecial));
							Write("());\r\n\t\t\t\t\t");
						}
						Write("\t\t\t\t\t");
						if(!string.IsNullOrEmpty(commandData.ParameterPropertyName)) {
							Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
							Write(ToStringHelper.ToStringWithCulture(commandName));
							Write(",x => x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".");
							Write(ToStringHelper.ToStringWithCulture(commandNameSpecial));
							Write("(null), x=>x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".SelectedEntity);\r\n\t\t\t\t\t");
						}
						Write("\t\t\t\t");
					}
					Write("\t\t\t#endregion\r\n\t\t\t");
				}
				Write("\t\t\t");
				foreach(var propertyInfo in generatedLookups) {
					var editorName = propertyInfo.Property.Name + "LookUpEdit";
					if(propertyInfo.Lookup.ItemsSource != null) {
						Write("\t\t\t// Binding for ");
						Write(ToStringHelper.ToStringWithCulture(propertyInfo.Property.Name));
						Write(" LookUp editor\r\n\t\t\tfluentAPI.SetBinding(");
						Write(ToStringHelper.ToStringWithCulture(editorName));
						Write(".Properties, p => p.DataSource, x => x.");
						Write(ToStringHelper.ToStringWithCulture(propertyInfo.Lookup.ItemsSource));
						Write(");\r\n\t\t\t");
					}
				}
				Write(" \r\n\t\t\tbbiCustomize.ItemClick += (s, e) => { dataLayoutControl1.ShowCustomizationForm(); };\r\n       }\r\n    }\r\n}\r\n");
			}
			#endregion
			#region "VB Template"
			if(isVisualBasicProject) {
				Write("Imports System\r\nImports System.Linq\r\nImports System.Collections.Generic\r\nImports DevExpress.XtraEditors\r\nImports DevExpress.Utils.MVVM\r\nImports DevExpress.Utils.MVVM.Services\r\nImports DevExpress.XtraGrid.Views.Grid\r\nImports DevExpress.XtraGrid.Views.Base\r\n\r\nNamespace Global.");
				Write(ToStringHelper.ToStringWithCulture(layoutCustomizationPath));
				Write("\r\n\tPartial Public Class ");
				Write(ToStringHelper.ToStringWithCulture(viewName));
				Write("\r\n\t\tInherits XtraUserControl\r\n\r\n\t\tPublic Sub New()\r\n\t\t\tInitializeComponent()\r\n\t\t\tIf Not mvvmContext.IsDesignMode Then\r\n\t\t\t\tInitBindings()\r\n\t\t\tEnd If\r\n\t\tEnd Sub\r\n\t\tPrivate Sub InitBindings()\r\n\t\t\tDim fluentAPI = mvvmContext.OfType(Of Global.");
				Write(ToStringHelper.ToStringWithCulture(viewModelPath));
				Write(")()\r\n\t\t\tfluentAPI.WithEvent(Me, \"Load\").EventToCommand(Sub(x) x.OnLoaded())\r\n\t\t\tfluentAPI.SetObjectDataSourceBinding(");
				Write(ToStringHelper.ToStringWithCulture(bindingSourceName));
				Write(",Function(x) x.");
				Write(ToStringHelper.ToStringWithCulture(viewModelData.EntityPropertyName));
				Write(", Sub(x) x.Update())\r\n\t\t\t");
				foreach(var detailsData in viewModelData.LookUpTables) {
					var gridControlName = detailsData.LookUpCollectionPropertyAssociationName + "GridControl";
					var gridViewName = detailsData.LookUpCollectionPropertyAssociationName + "GridView";
					var posMenuName = detailsData.LookUpCollectionPropertyAssociationName + "PopUpMenu";
					var propertyName = GetLookUpPropertyName(viewModelData, detailsData);
					Write("'Region \"");
					Write(ToStringHelper.ToStringWithCulture(detailsData.LookUpCollectionPropertyAssociationName));
					Write(" Detail Collection\"\r\n\t\t\t' We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedRowRandle in two-way manner\r\n\t\t\tfluentAPI.WithEvent(Of GridView, FocusedRowObjectChangedEventArgs)(");
					Write(ToStringHelper.ToStringWithCulture(gridViewName));
					Write(", \"FocusedRowObjectChanged\").SetBinding(\r\n                Function(x) x.");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(".SelectedEntity,\r\n                Function(args) TryCast(args.Row, ");
					Write(ToStringHelper.ToStringWithCulture(detailsData.EntityTypeFullName));
					Write("),\r\n                Sub(gView, entity) gView.FocusedRowHandle = gView.FindRow(entity))\r\n\t\t\t");
					if(detailsData.HasEntityEditProperty()) {
						Write("\t\t\t' We want to proceed the Edit command when row double-clicked\r\n            fluentAPI.WithEvent(Of RowClickEventArgs)(");
						Write(ToStringHelper.ToStringWithCulture(gridViewName));
						Write(", \"RowClick\").EventToCommand(\r\n                Sub(x) x.");
						Write(ToStringHelper.ToStringWithCulture(propertyName));
						Write(".Edit(Nothing),\r\n                Function(x) x.");
						Write(ToStringHelper.ToStringWithCulture(propertyName));
						Write(".SelectedEntity,\r\n                Function(args) (args.Clicks = 2) AndAlso (args.Button = System.Windows.Forms.MouseButtons.Left))\r\n\t\t\t");
					}
					Write("\t\t\t' We want to show PopupMenu when row clicked by right button\r\n            AddHandler ");
					Write(ToStringHelper.ToStringWithCulture(gridViewName));
					Write(".RowClick, Sub(s, e)\r\n\t\t\t\tIf e.Clicks = 1 AndAlso e.Button = System.Windows.Forms.MouseButtons.Right Then\r\n\t\t\t\t\t");
					Write(ToStringHelper.ToStringWithCulture(posMenuName));
					Write(".ShowPopup(");
					Write(ToStringHelper.ToStringWithCulture(gridControlName));
					Write(".PointToScreen(e.Location), s)\r\n\t\t\t\tEnd If\r\n\t\t\tEnd Sub\r\n\t\t\t' We want to show the ");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(" collection in grid and react on this collection external changes (Reload, server-side Filtering)\r\n\t\t\tfluentAPI.SetBinding(");
					Write(ToStringHelper.ToStringWithCulture(gridControlName));
					Write(", Function(g) g.DataSource, Function(x) x.");
					Write(ToStringHelper.ToStringWithCulture(propertyName));
					Write(".Entities)\r\n\t\t\t\t");
					foreach(var commandData in detailsData.Commands) {
						var commandNameSpecial = commandData.CommandPropertyName.Remove(commandData.CommandPropertyName.Length - 7, 7);
						var commandName = detailsData.LookUpCollectionPropertyAssociationName + commandNameSpecial;
						Write("\t\t\t\t\t");
						if(string.IsNullOrEmpty(commandData.ParameterPropertyName)) {
							Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
							Write(ToStringHelper.ToStringWithCulture(commandName));
							Write(", Sub(x) x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".[");
							Write(ToStringHelper.ToStringWithCulture(commandNameSpecial));
							Write("]())\r\n\t\t\t\t\t");
						}
						Write("\t\t\t\t\t");
						if(!string.IsNullOrEmpty(commandData.ParameterPropertyName)) {
							Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
							Write(ToStringHelper.ToStringWithCulture(commandName));
							Write(", Sub(x) x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".");
							Write(ToStringHelper.ToStringWithCulture(commandNameSpecial));
							Write("(Nothing), Function(x) x.");
							Write(ToStringHelper.ToStringWithCulture(propertyName));
							Write(".SelectedEntity)\r\n\t\t\t\t\t");
						}
						Write("\t\t\t\t");
					}
					Write("'End Region\r\n\t\t\t");
				}
				Write("\t\t\t");
				foreach(var propertyInfo in generatedLookups) {
					var editorName = propertyInfo.Property.Name + "LookUpEdit";
					if(propertyInfo.Lookup.ItemsSource != null) {
						Write("\t\t\t' Binding for ");
						Write(ToStringHelper.ToStringWithCulture(propertyInfo.Property.Name));
						Write(" LookUp editor\r\n\t\t\tfluentAPI.SetBinding(");
						Write(ToStringHelper.ToStringWithCulture(editorName));
						Write(".Properties, Function(p) p.DataSource, Function(x) x.");
						Write(ToStringHelper.ToStringWithCulture(propertyInfo.Lookup.ItemsSource));
						Write(")\r\n\t\t\t");
					}
				}
				Write(" \r\n\t\t\tAddHandler bbiCustomize.ItemClick, Sub(s, e) dataLayoutControl1.ShowCustomizationForm()\r\n\t\tEnd Sub\r\n\tEnd Class\r\nEnd Namespace\r\n");
			}
			#endregion
			return GenerationEnvironment.ToString();
		}
		private static string GetLookUpPropertyName(EntityViewModelData parentViewModelData, LookUpCollectionViewModelData viewModelData) {
			return parentViewModelData.EntityTypeName + viewModelData.LookUpCollectionPropertyAssociationName + "Details";
		}
		public ElementView_Outlook() {
		}
	}
}
