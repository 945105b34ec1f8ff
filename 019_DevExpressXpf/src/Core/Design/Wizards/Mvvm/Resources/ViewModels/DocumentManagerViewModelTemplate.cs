#pragma warning disable 1591

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm.Resources.ViewModels {
    using System;
    using System.Linq;
    using DevExpress.Xpf.Core.Design.Wizards.Mvvm.ViewModelData;
    using DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework;
    using DevExpress.Xpf.Native.OrmMeta;
    using System.CodeDom.Compiler;
    
    /// <summary>
    /// Class to produce the template output
    /// </summary>
    
    [GeneratedCodeAttribute("Microsoft.VisualStudio.TextTemplating", "10.0.0.0")]
    public class DocumentManagerViewModelTemplate : DocumentManagerViewModelTemplateBase, IT4Template {
        public virtual string TransformText() {
            var info = IT4TemplateExtensions.GetTemplateInfo(this);
            var viewModelInfo = info.Properties["IViewModelInfo"] as DocumentManagerViewModelInfo;
            var className = info.Properties["ViewModelName"].ToString();
            var dbContainerName = info.Properties["DbContainerName"].ToString();
            var uiType = (DevExpress.Design.Mvvm.UIType)info.Properties["UIType"];
            var context = (DevExpress.Design.Mvvm.TemplateGenerationContext)info.Properties["TemplateGenerationContext"];

            var localization = (TemplatePropertiesLocalizationResources)info.Properties["Localization"];
            
            {
                Write("using System;\r\nusing System.Collections.Generic;\r\nusing System.Linq;\r\nusing System.ComponentModel;\r\nusing DevEx" +
                        "press.Mvvm;\r\nusing DevExpress.Mvvm.DataAnnotations;\r\nusing DevExpress.Mvvm.POCO;\r\n" +
                        "using DevExpress.Mvvm.ViewModel;\r\n");

                if (localization != null)
                {
                    Write("using ");
                    Write(ToStringHelper.ToStringWithCulture(localization.FullNamespace));
                    Write(";");
                }

                Write("using ");
                Write(ToStringHelper.ToStringWithCulture(context.UsingManager.GetDataModelNamespace()));
                Write(";\r\n\r\nnamespace ");
                Write(ToStringHelper.ToStringWithCulture(IT4TemplateExtensions.GetNamespace(this)));
                Write(" {\r\n    /// <summary>\r\n    /// Represents the root POCO view model for the ");
                Write(ToStringHelper.ToStringWithCulture(dbContainerName));
                Write(" data model.\r\n    /// </summary>\r\n    public partial class ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write(" : DocumentsViewModel<");
                Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                Write(", I");
                Write(ToStringHelper.ToStringWithCulture(dbContainerName));
                Write("UnitOfWork> {\r\n\r\n\t\tconst string TablesGroup = \"Tables\";\r\n\r\n\t\tconst string" +
                        " ViewsGroup = \"Views\";\r\n");

                if (uiType == DevExpress.Design.Mvvm.UIType.WindowsUI || uiType == DevExpress.Design.Mvvm.UIType.OutlookInspired)
                {
                    Write("\t\tINavigationService NavigationService { get { return this.GetService<INaviga" +
                        "tionService>(); } }\r\n");
                }

                Write("\t\r\n        /// <summary>\r\n        /// Creates a new instance of ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write(" as a POCO view model.\r\n        /// </summary>\r\n        public static ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write(" Create() {\r\n            return ViewModelSource.Create(() => new ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write("());\r\n        }\r\n\r\n\t\t");


                if (localization != null)
                {

                    Write("        static ");
                    Write(ToStringHelper.ToStringWithCulture(className));
                    Write("() {\r\n            MetadataLocator.Default = MetadataLocator.Create().Add" +
                        "Metadata<");
                    Write(ToStringHelper.ToStringWithCulture(localization.MetadataProviderName));
                    Write(">();\r\n        }");

                }

                Write("\r\n        /// <summary>\r\n        /// Initializes a new instance of the ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write(" class.\r\n        /// This constructor is declared protected to avoid undesire" +
                        "d instantiation of the ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write(" type without the POCO proxy factory.\r\n        /// </summary>\r\n        protecte" +
                        "d ");
                Write(ToStringHelper.ToStringWithCulture(className));
                Write("()\r\n\t\t    : base(UnitOfWorkSource.GetUnitOfWorkFactory()) {\r\n        }\r\n\r\n     " +
                        "   protected override ");
                Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                Write("[] CreateModules() {\r\n\t\t\treturn new ");
                Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                Write("[] {\r\n");

                if (localization == null)
                {
                    var tables = viewModelInfo.Tables;
                    foreach (var table in tables)
                    {
                        Write("                new ");
                        Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                        Write("( \"");
                        Write(ToStringHelper.ToStringWithCulture(table.Caption));
                        Write("\", \"");
                        Write(ToStringHelper.ToStringWithCulture(table.ViewName));
                        Write("\", TablesGroup");
                        if (!table.EntityInfo.MustBeReadonly())
                        {
                            Write(", GetPeekCollectionViewModelFactory(x => x.");
                            Write(ToStringHelper.ToStringWithCulture(table.RepositoryInfo.Name));
                            Write(")");
                        }
                        Write("),\r\n");
                    }

                    var views = viewModelInfo.Views;
                    foreach (var view in views)
                    {
                        Write("                new ");
                        Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                        Write("(\"");
                        Write(ToStringHelper.ToStringWithCulture(view.Caption));
                        Write("\", \"");
                        Write(ToStringHelper.ToStringWithCulture(view.ViewName));
                        Write("\", ViewsGroup");
                        if (!view.EntityInfo.MustBeReadonly())
                        {
                            Write(", GetPeekCollectionViewModelFactory(x => x.");
                            Write(ToStringHelper.ToStringWithCulture(view.RepositoryInfo.Name));
                            Write(")");
                        }
                        Write("),\r\n");
                    }
                    IT4TemplateExtensions.ExecuteDocumentManagerViewModelHook(this, "GenerateAdditionalModules");
                }
                else
                {
                    Func<IEntityType, string> localizable = entityType =>
                    {
                        var localizedModel = localization.Localization.Where(x => x.Entity.Type == entityType).Single();
                        return localization.ClassName + "." + localizedModel.KeyPlural;
                    };

                    foreach (var table in viewModelInfo.Tables)
                    {
                        Write("                new ");
                        Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                        Write("(");
                        Write(ToStringHelper.ToStringWithCulture(localizable(table.EntityInfo)));
                        Write(", \"");
                        Write(ToStringHelper.ToStringWithCulture(table.ViewName));
                        Write("\", TablesGroup");
                        if (!table.EntityInfo.MustBeReadonly())
                        {
                            Write(", GetPeekCollectionViewModelFactory(x => x.");
                            Write(ToStringHelper.ToStringWithCulture(table.RepositoryInfo.Name));
                            Write(")");
                        }
                        Write("),\r\n");
                    }

                    foreach (var view in viewModelInfo.Views)
                    {
                        Write("                new ");
                        Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                        Write("(");
                        Write(ToStringHelper.ToStringWithCulture(localizable(view.EntityInfo)));
                        Write(", \"");
                        Write(ToStringHelper.ToStringWithCulture(view.ViewName));
                        Write("\", ViewsGroup");
                        if (!view.EntityInfo.MustBeReadonly())
                        {
                            Write(", GetPeekCollectionViewModelFactory(x => x.");
                            Write(ToStringHelper.ToStringWithCulture(view.RepositoryInfo.Name));
                            Write(")");
                        }
                        Write("),\r\n");
                    }
                    IT4TemplateExtensions.ExecuteDocumentManagerViewModelHook(this, "GenerateAdditionalModules");
                }
            }

            Write("\t\t\t};\r\n        }\r\n        ");
            IT4TemplateExtensions.ExecuteDocumentManagerViewModelHook(this, "GenerateAdditionalServices");
            Write("        ");
            IT4TemplateExtensions.ExecuteDocumentManagerViewModelHook(this, "GenerateAdditionalCommands");

            if (uiType == DevExpress.Design.Mvvm.UIType.WindowsUI || uiType == DevExpress.Design.Mvvm.UIType.OutlookInspired)
            {
                Write("\t\tprotected override void OnActiveModuleChanged(");
                Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
                Write(" oldModule) {\r\n            if(ActiveModule != null && NavigationService != null) {" +
                        "\r\n                NavigationService.ClearNavigationHistory();\r\n            }\r\n " +
                        "           base.OnActiveModuleChanged(oldModule);\r\n        }\r\n");
            }

            Write("\t}\r\n\r\n    public partial class ");
            Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
            Write(" : ModuleDescription<");
            Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
            Write("> {\r\n        public ");
            Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
            Write("(string title, string documentType, string group, Func<");
            Write(ToStringHelper.ToStringWithCulture(viewModelInfo.ModuleName));
            Write(", object> peekCollectionViewModelFactory = null)\r\n            : base(title, docum" +
                    "entType, group, peekCollectionViewModelFactory) {\r\n        }\r\n    }\r\n}");
            return GenerationEnvironment.ToString();
        }
    }
}
#pragma warning restore 1591
