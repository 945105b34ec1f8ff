namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Views.WinForms.WinUI {
    using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
    using System.CodeDom.Compiler;

    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    [GeneratedCode("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class ElementView_WinUI : ElementView_WinUIBase, IT4Template {
        public virtual string TransformText() {
            T4TemplateInfo templateInfo = this.GetTemplateInfo();
            DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.EntityViewModelData ViewModelData = templateInfo.Properties["IViewModelInfo"] as DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.EntityViewModelData;
            string ViewName = templateInfo.Properties["ViewName"].ToString();
            string Namespace = templateInfo.Properties["Namespace"].ToString();
            string ViewFullName = Namespace + "." + ViewName;
            string ViewModelFullName = ViewModelData.Namespace + "." + ViewModelData.Name;
            string BindingSourceName = char.ToLowerInvariant(ViewName[0]) + ViewName.Substring(1) + "BindingSource";
            List<PropertyEditorInfo> GeneratedLookups = templateInfo.Properties["GeneratedLookups"] as List<PropertyEditorInfo>;

            bool IsVisualBasic = (bool)templateInfo.Properties["IsVisualBasic"];

            if(!IsVisualBasic) {
                Write("using System;\r\nusing System.Linq;\r\nusing System.Collections.Generic;\r\nusing DevExpress.XtraEditors;\r\nusing DevExpress.Utils.MVVM;\r\nusing DevExpress.Utils.MVVM.Services;\r\nusing DevExpress.XtraGrid.Views.Grid;\r\nusing DevExpress.XtraGrid.Views.Base;\r\n\r\nnamespace ");
                Write(ToStringHelper.ToStringWithCulture(ViewFullName));
                Write("{\r\n    public partial class ");
                Write(ToStringHelper.ToStringWithCulture(ViewName));
                Write(" : XtraUserControl {\r\n        public ");
                Write(ToStringHelper.ToStringWithCulture(ViewName));
                Write("() {\r\n            InitializeComponent();\r\n\t\t\tif(!mvvmContext.IsDesignMode)\r\n\t\t\t\tInitBindings();\r\n\t\t}\r\n\t\tvoid InitBindings() {\r\n\t\t    var fluentAPI = mvvmContext.OfType<");
                Write(ToStringHelper.ToStringWithCulture(ViewModelFullName));
                Write(">();\r\n\t\t\tfluentAPI.WithEvent(this, \"Load\").EventToCommand(x => x.OnLoaded());\r\n            fluentAPI.SetObjectDataSourceBinding(\r\n                ");
                Write(ToStringHelper.ToStringWithCulture(BindingSourceName));
                Write(", x => x.");
                Write(ToStringHelper.ToStringWithCulture(ViewModelData.EntityPropertyName));
                Write(", x => x.Update());\r\n\t\t\t");
                foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.LookUpCollectionViewModelData viewData in ViewModelData.LookUpTables) {
                    string gridControlName = viewData.LookUpCollectionPropertyAssociationName + "GridControl";
                    string gridControlViewName = viewData.LookUpCollectionPropertyAssociationName + "GridView";
                    string gridControlPopUpMenuName = viewData.LookUpCollectionPropertyAssociationName + "PopUpMenu";
                    string detailSelectedItemPropertyName = GetLookUpPropertyName(ViewModelData, viewData);
                    Write("\t\t\t#region ");
                    Write(ToStringHelper.ToStringWithCulture(viewData.LookUpCollectionPropertyAssociationName));
                    Write(" Detail Collection\r\n\t\t\t// We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedRowRandle in two-way manner\r\n            fluentAPI.WithEvent<GridView, FocusedRowObjectChangedEventArgs>(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                    Write(", \"FocusedRowObjectChanged\")\r\n                .SetBinding(x => x.");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(".SelectedEntity,\r\n                    args => args.Row as ");
                    Write(ToStringHelper.ToStringWithCulture(viewData.EntityTypeFullName));
                    Write(",\r\n                    (gView, entity) => gView.FocusedRowHandle = gView.FindRow(entity));\r\n\t\t\t");
                    if(viewData.HasEntityEditProperty()) {
                        Write("\t\t\t// We want to proceed the Edit command when row double-clicked\r\n\t\t\tfluentAPI.WithEvent<RowClickEventArgs>(");
                        Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                        Write(", \"RowClick\")\r\n\t\t\t\t\t\t .EventToCommand(\r\n\t\t\t\t\t\t     x => x.");
                        Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                        Write(".Edit(null), x => x.");
                        Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                        Write(".SelectedEntity,\r\n\t\t\t\t\t\t     args => (args.Clicks == 2) && (args.Button == System.Windows.Forms.MouseButtons.Left));\r\n\t\t\t");
                    }
                    Write("\t\t\t//We want to show PopupMenu when row clicked by right button\r\n\t\t\t");
                    Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                    Write(".RowClick += (s, e) => {\r\n                if(e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Right) {\r\n                    ");
                    Write(ToStringHelper.ToStringWithCulture(gridControlPopUpMenuName));
                    Write(".ShowPopup(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlName));
                    Write(".PointToScreen(e.Location), s);\r\n                }\r\n            };\r\n\t\t\t// We want to show the ");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(" collection in grid and react on this collection external changes (Reload, server-side Filtering)\r\n\t\t\tfluentAPI.SetBinding(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlName));
                    Write(", g => g.DataSource, x => x.");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(".Entities);\r\n\t\t\t\r\n\t\t\t\t");
                    foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.CommandInfo commandInfo in viewData.Commands) {
                        string commandName = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                        string barButtonItemName = viewData.LookUpCollectionPropertyAssociationName + commandName;
                        Write("\t\t\t\t\t");
                        if(string.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                            Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
                            Write(ToStringHelper.ToStringWithCulture(barButtonItemName));
                            Write(", x => x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".");
                            Write(ToStringHelper.ToStringWithCulture(commandName));
                            Write("());\r\n\t\t\t\t\t");
                        }
                        Write("\t\t\t\t\t");
                        if(!string.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                            Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
                            Write(ToStringHelper.ToStringWithCulture(barButtonItemName));
                            Write(",x => x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".");
                            Write(ToStringHelper.ToStringWithCulture(commandName));
                            Write("(null), x=>x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".SelectedEntity);\r\n\t\t\t\t\t");
                        }
                        Write("\t\t\t\t");
                    }
                    Write("\t\t\t#endregion\r\n\t\t\t");
                }
                Write("\t\t\t");
                foreach(PropertyEditorInfo propertyInfo in GeneratedLookups) {
                    string lookUpEditName = propertyInfo.Property.Name + "LookUpEdit";
                    if(propertyInfo.Lookup.ItemsSource != null) {
                        Write("\t\t\t// Binding for ");
                        Write(ToStringHelper.ToStringWithCulture(propertyInfo.Property.Name));
                        Write(" LookUp editor\r\n\t\t\tfluentAPI.SetBinding(");
                        Write(ToStringHelper.ToStringWithCulture(lookUpEditName));
                        Write(".Properties, p => p.DataSource, x => x.");
                        Write(ToStringHelper.ToStringWithCulture(propertyInfo.Lookup.ItemsSource));
                        Write(");\r\n\t\t\t");
                    }
                }
                Write("\t\t\t");
                int index = 0;
                foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.CommandInfo commandInfo in ViewModelData.Commands) {
                    string commandName = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                    if(!commandName.Contains("Layout") && commandName != "Close") {
                        Write("\t\t\tfluentAPI.BindCommand(((DevExpress.Utils.MVVM.ISupportCommandBinding)windowsUIButtonPanelMain.Buttons[");
                        Write(ToStringHelper.ToStringWithCulture(index));
                        Write("]), x => x.");
                        Write(ToStringHelper.ToStringWithCulture(commandName));
                        Write("());\r\n\t\t\t");
                        index++;
                    }
                }
                Write("\t\t\tfluentAPI.BindCommand(((DevExpress.Utils.MVVM.ISupportCommandBinding)windowsUIButtonPanelCloseButton.Buttons[0]), x => x.Close());\t\r\n       }\r\n    }\r\n}\r\n");
            }
            if(IsVisualBasic) {
                Write("Imports System\r\nImports System.Linq\r\nImports System.Collections.Generic\r\nImports DevExpress.XtraEditors\r\nImports DevExpress.Utils.MVVM\r\nImports DevExpress.Utils.MVVM.Services\r\nImports DevExpress.XtraGrid.Views.Grid\r\nImports DevExpress.XtraGrid.Views.Base\r\n\r\nNamespace Global.");
                Write(ToStringHelper.ToStringWithCulture(ViewFullName));
                Write("\r\n\tPartial Public Class ");
                Write(ToStringHelper.ToStringWithCulture(ViewName));
                Write("\r\n\t\tInherits XtraUserControl\r\n\r\n\t\tPublic Sub New()\r\n\t\t\tInitializeComponent()\r\n\t\t\tIf Not mvvmContext.IsDesignMode Then\r\n\t\t\t\tInitBindings()\r\n\t\t\tEnd If\r\n\t\tEnd Sub\r\n\t\tPrivate Sub InitBindings()\r\n\t\t\tDim fluentAPI = mvvmContext.OfType(Of Global.");
                Write(ToStringHelper.ToStringWithCulture(ViewModelFullName));
                Write(")()\r\n\t\t\tfluentAPI.WithEvent(Me, \"Load\").EventToCommand(Sub(x) x.OnLoaded())\r\n\t\t\tfluentAPI.SetObjectDataSourceBinding(");
                Write(ToStringHelper.ToStringWithCulture(BindingSourceName));
                Write(",Function(x) x.");
                Write(ToStringHelper.ToStringWithCulture(ViewModelData.EntityPropertyName));
                Write(", Sub(x) x.Update())\r\n\t\t\t");
                foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.LookUpCollectionViewModelData viewData in ViewModelData.LookUpTables) {
                    string gridControlName = viewData.LookUpCollectionPropertyAssociationName + "GridControl";
                    string gridControlViewName = viewData.LookUpCollectionPropertyAssociationName + "GridView";
                    string gridControlPopUpMenuName = viewData.LookUpCollectionPropertyAssociationName + "PopUpMenu";
                    string detailSelectedItemPropertyName = GetLookUpPropertyName(ViewModelData, viewData);
                    Write("'Region \"");
                    Write(ToStringHelper.ToStringWithCulture(viewData.LookUpCollectionPropertyAssociationName));
                    Write(" Detail Collection\"\r\n\t\t\t' We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedRowRandle in two-way manner\r\n\t\t\tfluentAPI.WithEvent(Of GridView, FocusedRowObjectChangedEventArgs)(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                    Write(", \"FocusedRowObjectChanged\").SetBinding(\r\n                Function(x) x.");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(".SelectedEntity,\r\n                Function(args) TryCast(args.Row, ");
                    Write(ToStringHelper.ToStringWithCulture(viewData.EntityTypeFullName));
                    Write("),\r\n                Sub(gView, entity) gView.FocusedRowHandle = gView.FindRow(entity))\r\n\t\t\t");
                    if(viewData.HasEntityEditProperty()) {
                        Write("\t\t\t' We want to proceed the Edit command when row double-clicked\r\n            fluentAPI.WithEvent(Of RowClickEventArgs)(");
                        Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                        Write(", \"RowClick\").EventToCommand(\r\n                Sub(x) x.");
                        Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                        Write(".Edit(Nothing),\r\n                Function(x) x.");
                        Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                        Write(".SelectedEntity,\r\n                Function(args) (args.Clicks = 2) AndAlso (args.Button = System.Windows.Forms.MouseButtons.Left))\r\n\t\t\t");
                    }
                    Write("\t\t\t' We want to show PopupMenu when row clicked by right button\r\n            AddHandler ");
                    Write(ToStringHelper.ToStringWithCulture(gridControlViewName));
                    Write(".RowClick, Sub(s, e)\r\n\t\t\t\tIf e.Clicks = 1 AndAlso e.Button = System.Windows.Forms.MouseButtons.Right Then\r\n\t\t\t\t\t");
                    Write(ToStringHelper.ToStringWithCulture(gridControlPopUpMenuName));
                    Write(".ShowPopup(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlName));
                    Write(".PointToScreen(e.Location), s)\r\n\t\t\t\tEnd If\r\n\t\t\tEnd Sub\r\n\t\t\t' We want to show the ");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(" collection in grid and react on this collection external changes (Reload, server-side Filtering)\r\n\t\t\tfluentAPI.SetBinding(");
                    Write(ToStringHelper.ToStringWithCulture(gridControlName));
                    Write(", Function(g) g.DataSource, Function(x) x.");
                    Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                    Write(".Entities)\r\n\t\t\t\t");
                    foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.CommandInfo commandInfo in viewData.Commands) {
                        string commandName = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                        string barButtonItemName = viewData.LookUpCollectionPropertyAssociationName + commandName;
                        Write("\t\t\t\t\t");
                        if(string.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                            Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
                            Write(ToStringHelper.ToStringWithCulture(barButtonItemName));
                            Write(", Sub(x) x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".[");
                            Write(ToStringHelper.ToStringWithCulture(commandName));
                            Write("]())\r\n\t\t\t\t\t");
                        }
                        Write("\t\t\t\t\t");
                        if(!string.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                            Write("\t\t\t\t\tfluentAPI.BindCommand(bbi");
                            Write(ToStringHelper.ToStringWithCulture(barButtonItemName));
                            Write(", Sub(x) x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".");
                            Write(ToStringHelper.ToStringWithCulture(commandName));
                            Write("(Nothing), Function(x) x.");
                            Write(ToStringHelper.ToStringWithCulture(detailSelectedItemPropertyName));
                            Write(".SelectedEntity)\r\n\t\t\t\t\t");
                        }
                        Write("\t\t\t\t");
                    }
                    Write("'End Region\r\n\t\t\t");
                }
                Write("\t\t\t");
                foreach(PropertyEditorInfo propertyInfo in GeneratedLookups) {
                    string lookUpEditName = propertyInfo.Property.Name + "LookUpEdit";
                    if(propertyInfo.Lookup.ItemsSource != null) {
                        Write("\t\t\t' Binding for ");
                        Write(ToStringHelper.ToStringWithCulture(propertyInfo.Property.Name));
                        Write(" LookUp editor\r\n\t\t\tfluentAPI.SetBinding(");
                        Write(ToStringHelper.ToStringWithCulture(lookUpEditName));
                        Write(".Properties, Function(p) p.DataSource, Function(x) x.");
                        Write(ToStringHelper.ToStringWithCulture(propertyInfo.Lookup.ItemsSource));
                        Write(")\r\n\t\t\t");
                    }
                }
                Write("\t\t\t");
                int index = 0;
                foreach(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.CommandInfo commandInfo in ViewModelData.Commands) {
                    string commandName = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                    if(!commandName.Contains("Layout") && commandName != "Close") {
                        Write("\t\t\tfluentAPI.BindCommand((DirectCast(windowsUIButtonPanelMain.Buttons(");
                        Write(ToStringHelper.ToStringWithCulture(index));
                        Write("), DevExpress.Utils.MVVM.ISupportCommandBinding)), Sub(x) x.[");
                        Write(ToStringHelper.ToStringWithCulture(commandName));
                        Write("]())\r\n\t\t\t");
                        index++;
                    }
                }
                Write("\t\t\tfluentAPI.BindCommand((DirectCast(windowsUIButtonPanelCloseButton.Buttons(0), DevExpress.Utils.MVVM.ISupportCommandBinding)), Sub(x) x.[Close]())\r\n\t\tEnd Sub\r\n\tEnd Class\r\nEnd Namespace\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }

        private static string GetLookUpPropertyName(DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.EntityViewModelData parentViewModelData, DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData.LookUpCollectionViewModelData viewModelData) {
            return parentViewModelData.EntityTypeName + viewModelData.LookUpCollectionPropertyAssociationName + "Details";
        }
    }
}
