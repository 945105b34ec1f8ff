namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Views.WinForms.WinUI {
    using System;
    using System.Linq;
    using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
    using DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData;
    using DevExpress.Design.Mvvm;
    
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class CollectionView_WinUI : CollectionView_WinUIBase, IT4Template {
        public CollectionView_WinUI() {
        }
        
        public virtual string TransformText() {
            T4TemplateInfo info = this.GetTemplateInfo();
            CollectionViewModelData viewModelInfo = info.Properties["IViewModelInfo"] as CollectionViewModelData;
            UIType uiType = (UIType)info.Properties["UIType"];
            string viewModelClass = info.Properties["ViewName"].ToString();
            string viewClassNamespace = info.Properties["Namespace"].ToString();
            string viewClass = viewClassNamespace + "." + viewModelClass;
            string viewModelFullName = viewModelInfo.Namespace + "." + viewModelInfo.Name;
            string bSource = char.ToLowerInvariant(viewModelClass[0]) + viewModelClass.Substring(1) + "BindingSource";
            bool isVisualBasic = (bool)info.Properties["IsVisualBasic"];
            if (!isVisualBasic) {
                this.Write("using System;\r\nusing System.Linq;\r\nusing System.Collections.Generic;\r\nusing DevExpress.XtraGrid.Views." +
                        "Base;\r\nusing DevExpress.XtraGrid.Views.Grid;\r\nusing DevExpress.XtraEditors;\r\nusing " +
                        "DevExpress.Utils.MVVM.Services;\r\nusing DevExpress.XtraBars;\r\n\r\nnamespace ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewClass));
                this.Write("{\r\n    public partial class ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelClass));
                this.Write(" : XtraUserControl {\r\n        public ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelClass));
                this.Write("() {\r\n            InitializeComponent();\r\n\t\t\tif(!mvvmContext.IsDesignMode)\r\n                In" +
                        "itBindings();\r\n        }\r\n        void InitBindings() {\r\n            var fluentAPI = mvvmConte" +
                        "xt.OfType<");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelFullName));
                this.Write(">();\r\n\t\t\tfluentAPI.WithEvent(this, \"Load\").EventToCommand(x => x.OnLoaded());\r\n            " +
                        "// We want to show the ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.CollectionPropertyName));
                this.Write(" collection in grid and react on this collection external changes (Reload, server-side Fil" +
                        "tering)\r\n            fluentAPI.SetBinding(gridControl, gControl => gControl.DataSourc" +
                        "e, x => x.");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.CollectionPropertyName));
                this.Write(");\r\n\t\t\t// We want to show loading-indicator when data is loading asynchronously\r\n     " +
                        "       fluentAPI.SetBinding(gridView, gView => gView.LoadingPanelVisible, x => x.IsLo" +
                        "ading);\r\n\t\t\t");
                if (viewModelInfo.HasEntityEditProperty()) {
                    this.Write("\t\t\t// We want to proceed the Edit command when row double-clicked\r\n            fluentAPI" +
                            ".WithEvent<RowClickEventArgs>(gridView, \"RowClick\").EventToCommand(\r\n              " +
                            "      x => x.Edit(null),\r\n\t\t\t\t\tx => x.SelectedEntity,\r\n                    args =" +
                            "> (args.Clicks == 2) && (args.Button == System.Windows.Forms.MouseButtons.Left)" +
                            ");\r\n\t\t\t");
                }
                this.Write("\t\t\t// We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedRowRa" +
                        "ndle in two-way manner\r\n            fluentAPI.WithEvent<GridView, FocusedRowObjectChan" +
                        "gedEventArgs>(gridView, \"FocusedRowObjectChanged\")\r\n                .SetBinding(x =" +
                        "> x.SelectedEntity,\r\n                    args => args.Row as ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.EntityTypeFullName));
                this.Write(",\r\n                    (gView, entity) => gView.FocusedRowHandle = gView.FindRow" +
                        "(entity));\r\n\t\t\t//We want to show ribbon print preview when bbiPrintPreview clicked" +
                        "\r\n\t\t\t");
                int index = 0;
                foreach (var commandInfo in viewModelInfo.Commands) {
                    string cmd = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                    this.Write("\t\t\t");
                    if (String.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                        this.Write("\t\t\tfluentAPI.BindCommand(((DevExpress.Utils.MVVM.ISupportCommandBinding)windowsU" +
                                "IButtonPanel.Buttons[");
                        this.Write(this.ToStringHelper.ToStringWithCulture(index));
                        this.Write("]), x => x.");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cmd));
                        this.Write("());\r\n\t\t\t");
                    }
                    this.Write("\t\t\t");
                    if (!String.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                        this.Write("\t\t\tfluentAPI.BindCommand(((DevExpress.Utils.MVVM.ISupportCommandBinding)windowsU" +
                                "IButtonPanel.Buttons[");
                        this.Write(this.ToStringHelper.ToStringWithCulture(index));
                        this.Write("]), (x, p) => x.");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cmd));
                        this.Write("(p), x => x.");
                        this.Write(this.ToStringHelper.ToStringWithCulture(commandInfo.ParameterPropertyName));
                        this.Write(");\r\n\t\t\t");
                    }
                    this.Write("\t\t\t");
                    index += 1;
                }
                this.Write("\t\t\t((DevExpress.XtraBars.Docking2010.WindowsUIButton)windowsUIButtonPanel.Buttons[");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.Commands.Count() + 1));
                this.Write("]).Click += (s, e) => { gridControl.ShowRibbonPrintPreview(); };\r\n        }\r\n   " +
                        " }\r\n}\r\n");
            }
            else {
                this.Write("Imports System\r\nImports System.Linq\r\nImports System.Collections.Generic\r\nImports " +
                        "DevExpress.XtraGrid.Views.Base\r\nImports DevExpress.XtraGrid.Views.Grid\r\nImports " +
                        "DevExpress.XtraEditors\r\nImports DevExpress.Utils.MVVM.Services\r\nImports DevExpress.Xtr" +
                        "aBars\r\n\r\nNamespace Global.");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewClass));
                this.Write("\r\n\tPartial Public Class ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelClass));
                this.Write("\r\n\t\tInherits XtraUserControl\r\n\r\n\t\tPublic Sub New()\r\n\t\t\tInitializeComponent()\r\n\t\t\tIf" +
                        " Not mvvmContext.IsDesignMode Then\r\n\t\t\t\tInitBindings()\r\n\t\t\tEnd If\r\n\t\tEnd Sub\r\n\t" +
                        "\tPrivate Sub InitBindings()\r\n\t\t\tDim fluentAPI = mvvmContext.OfType(Of Global.");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelFullName));
                this.Write(")()\r\n\t\t\tfluentAPI.WithEvent(Me, \"Load\").EventToCommand(Sub(x) x.OnLoaded())\r\n\t\t\t\'" +
                        " We want to show the ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.CollectionPropertyName));
                this.Write(" collection in grid and react on this collection external changes (Reload, server-s" +
                        "ide Filtering)\r\n            fluentAPI.SetBinding(gridControl, Function(gControl) g" +
                        "Control.DataSource, Function(x) x.");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.CollectionPropertyName));
                this.Write(")\r\n\t\t\t\' We want to show loading-indicator when data is loading asynchronously\r\n " +
                        "           fluentAPI.SetBinding(gridView, Function(gView) gView.LoadingPanelVisible, " +
                        "Function(x) x.IsLoading)\r\n\t\t\t");
                if (viewModelInfo.HasEntityEditProperty()) {
                    this.Write("\t\t\t\' We want to proceed the Edit command when row double-clicked\r\n            fluent" +
                            "API.WithEvent(Of RowClickEventArgs)(gridView, \"RowClick\").EventToCommand(\r\n    " +
                            "            Sub(x) x.Edit(Nothing),\r\n                Function(x) x.SelectedEntit" +
                            "y,\r\n                Function(args) (args.Clicks = 2) AndAlso (args.Button = Sy" +
                            "stem.Windows.Forms.MouseButtons.Left))\r\n\t\t\t");
                }
                this.Write("\t\t\t\' We want to synchronize the ViewModel.SelectedEntity and the GridView.FocusedR" +
                        "owRandle in two-way manner\r\n            fluentAPI.WithEvent(Of GridView, FocusedRowOb" +
                        "jectChangedEventArgs)(gridView, \"FocusedRowObjectChanged\").SetBinding(\r\n         " +
                        "       Function(x) x.SelectedEntity,\r\n                Function(args) TryCast(args." +
                        "Row, ");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.EntityTypeFullName));
                this.Write("),\r\n                Sub(gView, entity) gView.FocusedRowHandle = gView.FindRow(e" +
                        "ntity))\r\n\t\t\t\r\n\t\t\t");
                int index = 0;
                foreach (var commandInfo in viewModelInfo.Commands) {
                    string cmd = commandInfo.CommandPropertyName.Remove(commandInfo.CommandPropertyName.Length - 7, 7);
                    this.Write("\t\t\t");
                    if (String.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                        this.Write("\t\t\tfluentAPI.BindCommand((DirectCast(windowsUIButtonPanel.Buttons(");
                        this.Write(this.ToStringHelper.ToStringWithCulture(index));
                        this.Write("), DevExpress.Utils.MVVM.ISupportCommandBinding)), Sub(x) x.[");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cmd));
                        this.Write("]())\r\n\t\t\t");
                    }
                    this.Write("\t\t\t");
                    if (!String.IsNullOrEmpty(commandInfo.ParameterPropertyName)) {
                        this.Write("\t\t\tfluentAPI.BindCommand((DirectCast(windowsUIButtonPanel.Buttons(");
                        this.Write(this.ToStringHelper.ToStringWithCulture(index));
                        this.Write("), DevExpress.Utils.MVVM.ISupportCommandBinding)), Sub(x, p) x.[");
                        this.Write(this.ToStringHelper.ToStringWithCulture(cmd));
                        this.Write("](p), Function(x) x.");
                        this.Write(this.ToStringHelper.ToStringWithCulture(commandInfo.ParameterPropertyName));
                        this.Write(")\r\n\t\t\t");
                    }
                    this.Write("\t\t\t");
                    index += 1;
                }
                this.Write("\t\t\t\'We want to show ribbon print preview when windowsUIButton clicked\r\n\t\t\tAddHandl" +
                        "er CType(windowsUIButtonPanel.Buttons(");
                this.Write(this.ToStringHelper.ToStringWithCulture(viewModelInfo.Commands.Count() + 1));
                this.Write("), DevExpress.XtraBars.Docking2010.WindowsUIButton).Click, Sub(s, e) gridControl" +
                        ".ShowRibbonPrintPreview()\r\n\t\tEnd Sub\r\n\tEnd Class\r\nEnd Namespace\r\n");
            }
            return this.GenerationEnvironment.ToString();
        }
    }
}
