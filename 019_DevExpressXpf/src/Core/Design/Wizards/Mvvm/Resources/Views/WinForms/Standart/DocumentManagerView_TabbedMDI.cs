using System.Collections;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData;

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.Views.WinForms.Standart {
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class DocumentManagerView_TabbedMDI : DocumentManagerView_TabbedMDIBase, IT4Template {
        public virtual string TransformText() {
            T4TemplateInfo templateData = IT4TemplateExtensions.GetTemplateInfo(this);
            string viewName = templateData.Properties["ViewName"].ToString();
            string scenarioNamespace = templateData.Properties["Namespace"].ToString();
            string fullViewName = scenarioNamespace + "." + viewName;
            DocumentManagerViewModelInfo viewModelInfo = templateData.Properties["IViewModelInfo"] as DocumentManagerViewModelInfo;
            string fullViewModelName = viewModelInfo.Namespace + "." + viewModelInfo.Name;
            bool vb = (bool)templateData.Properties["IsVisualBasic"];
            if(!vb)
                WriteCSharpView(viewName, fullViewName, fullViewModelName, viewModelInfo);
            if(vb)
                WriteVisualBasicView(viewName, fullViewName, fullViewModelName, viewModelInfo);
            return GenerationEnvironment.ToString();
        }

        void WriteCSharpView(string viewName, string fullViewName, string fullViewModelName, DocumentManagerViewModelInfo viewModelInfo) {
            Write("using System;\r\nusing System.Linq;\r\nusing System.Collections.Generic;\r\nusing DevExpress.XtraEditors;\r\nusing DevExpress.XtraBars;\r\nusing DevExpress.Utils.MVVM.Services;\r\n\r\nnamespace ");
            Write(ToStringHelper.ToStringWithCulture(fullViewName));
            Write("{\r\n    public partial class ");
            Write(ToStringHelper.ToStringWithCulture(viewName));
            Write(" : XtraUserControl {\r\n        public ");
            Write(ToStringHelper.ToStringWithCulture(viewName));
            Write("() {\r\n            InitializeComponent();\r\n\t\t\t if(!mvvmContext.IsDesignMode)\r\n                InitializeNavigation();\r\n            ribbonControl.Merge += ribbonControl_Merge;\r\n            ribbonControl.UnMerge += ribbonControl_UnMerge;\r\n        }\r\n\r\n        private void ribbonControl_UnMerge(object sender, DevExpress.XtraBars.Ribbon.RibbonMergeEventArgs e) {\r\n            ribbonControl.SelectedPage = e.MergeOwner.SelectedPage;\r\n            ribbonControl.StatusBar.UnMergeStatusBar();\r\n        }\r\n\r\n        void ribbonControl_Merge(object sender, DevExpress.XtraBars.Ribbon.RibbonMergeEventArgs e) {\r\n            ribbonControl.SelectedPage = e.MergedChild.SelectedPage;\r\n            ribbonControl.StatusBar.MergeStatusBar(e.MergedChild.StatusBar);\r\n        }\r\n        void InitializeNavigation() {\r\n            // We want the DocmentManager's TabbedView to be a navigation provider\r\n            mvvmContext.RegisterService(DocumentManagerService.Create(tabbedView));\r\n            // We want to use buttons in Ribbon to show the specific modules\r\n            var fluentAPI = mvvmContext.OfType<");
            Write(ToStringHelper.ToStringWithCulture(fullViewModelName));
            Write(">();\r\n\t\t\t");
            int modCount = 0;
            modCount = WriteModuleBindings(viewModelInfo.Tables, "            fluentAPI.BindCommand(", ", (x, m) => x.Show(m), x => x.Modules[", "]);\r\n\t\t\t", modCount);
            Write("\t\t\t");
            modCount = WriteModuleBindings(viewModelInfo.Views, "\t\t\tfluentAPI.BindCommand(", ", (x, m) => x.Show(m), x => x.Modules[", "]);\r\n\t\t\t", modCount);
            Write("            // We want show the default module when our UserControl is loaded\r\n            fluentAPI.WithEvent<EventArgs>(this, \"Load\")\r\n                .EventToCommand(x => x.OnLoaded(null), x => x.DefaultModule);\r\n        }\r\n    }\r\n}\r\n");
        }

        void WriteVisualBasicView(string viewName, string fullViewName, string fullViewModelName, DocumentManagerViewModelInfo viewModelInfo) {
            Write("Imports System\r\nImports System.Linq\r\nImports System.Collections.Generic\r\nImports DevExpress.XtraEditors\r\nImports DevExpress.XtraBars\r\nImports DevExpress.Utils.MVVM.Services\r\n\r\nNamespace Global.");
            Write(ToStringHelper.ToStringWithCulture(fullViewName));
            Write("\r\n\tPartial Public Class ");
            Write(ToStringHelper.ToStringWithCulture(viewName));
            Write("\r\n\t\tInherits XtraUserControl\r\n\r\n\t\tPublic Sub New()\r\n\t\t\tInitializeComponent()\r\n\t\t\tIf Not mvvmContext.IsDesignMode Then\r\n\t\t\t\tInitializeNavigation()\r\n\t\t\tEnd If\r\n\t\t\tAddHandler ribbonControl.Merge, AddressOf ribbonControl_Merge\r\n\t\t\tAddHandler ribbonControl.UnMerge, AddressOf ribbonControl_UnMerge\r\n\t\tEnd Sub\r\n\t\tPrivate Sub ribbonControl_UnMerge(ByVal sender As Object, ByVal e As DevExpress.XtraBars.Ribbon.RibbonMergeEventArgs)\r\n\t\t\tribbonControl.SelectedPage = e.MergeOwner.SelectedPage\r\n\t\t\tribbonControl.StatusBar.UnMergeStatusBar()\r\n\t\tEnd Sub\r\n\r\n\t\tPrivate Sub ribbonControl_Merge(ByVal sender As Object, ByVal e As DevExpress.XtraBars.Ribbon.RibbonMergeEventArgs)\r\n\t\t\tribbonControl.SelectedPage = e.MergedChild.SelectedPage\r\n\t\t\tribbonControl.StatusBar.MergeStatusBar(e.MergedChild.StatusBar)\r\n\t\tEnd Sub\r\n\t\tPrivate Sub InitializeNavigation()\r\n\t\t\t' We want the DocmentManager's TabbedView to be a navigation provider\r\n\t\t\tmvvmContext.RegisterService(DocumentManagerService.Create(tabbedView))\r\n\t\t\t' We want to use buttons in Ribbon to show the specific modules\r\n\t\t\tDim fluentAPI = mvvmContext.OfType(Of Global.");
            Write(ToStringHelper.ToStringWithCulture(fullViewModelName));
            Write(")()\r\n\t\t\t");
            int modCount = 0;
            modCount = WriteModuleBindings(viewModelInfo.Tables, "            fluentAPI.BindCommand(", ", Sub(x, m) x.Show(m), Function(x) x.Modules(", "))\r\n\t\t\t", modCount);
            Write("\t\t\t");
            modCount = WriteModuleBindings(viewModelInfo.Views, "\t\t\t fluentAPI.BindCommand(", ", Sub(x, m) x.Show(m), Function(x) x.Modules(", "))\r\n\t\t\t", modCount);
            Write("\t\t\t' We want show the default module when our UserControl is loaded\r\n\t\t\tfluentAPI.WithEvent (Of EventArgs)(Me, \"Load\").EventToCommand(Sub(x) x.OnLoaded(Nothing), Function(x) x.DefaultModule)\r\n\t\tEnd Sub\r\n\tEnd Class\r\nEnd Namespace\r\n\r\n");
        }

        int WriteModuleBindings(IEnumerable documents, string linePrefix, string commandAndIndexer, string lineSuffix, int modCount) {
            foreach(DocumentInfo info in documents) {
                string accordiconItem = "accordionItem" + info.ViewName;
                Write(linePrefix);
                Write(ToStringHelper.ToStringWithCulture(accordiconItem));
                Write(commandAndIndexer);
                Write(ToStringHelper.ToStringWithCulture(modCount));
                Write(lineSuffix);
                modCount++;
            }
            return modCount;
        }

        public DocumentManagerView_TabbedMDI() {
        }
    }
}
