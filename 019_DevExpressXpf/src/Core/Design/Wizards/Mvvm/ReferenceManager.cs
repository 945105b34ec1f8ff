/*
 * Adds assembly references to the project being scaffolded, in groups chosen by scaffolding stage:
 * data model, common view models, view models and views. Each public Generate method picks names
 * from its fixed arrays or builds them, then hands each name to AddAssemblyReference. That method
 * drops nulls, logs the name and passes it to the templates platform service. Entity Framework is
 * resolved to a path through the solution types provider and added with copyLocal set.
 * ScaffoldingForeignKeyInfo extends ForeignKeyInfo with the name of the navigation from the
 * dependent entity to the principal.
 */
using System;
using DevExpress.Design.Mvvm;
using DevExpress.Entity.ProjectModel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI.Native.ViewGenerator;
using DevExpress.Mvvm.Native;
using DevExpress.Design.Mvvm.Wizards;

namespace DevExpress.Xpf.Core.Design.Wizards.Mvvm {
    /// <summary>
    /// Stores the dependent-to-principal navigation name; the two key property names go to the base
    /// constructor.
    /// </summary>
    public class ScaffoldingForeignKeyInfo : ForeignKeyInfo {
        public ScaffoldingForeignKeyInfo(string dependentToPrincipalNavigationName, string foreignKeyPropertyName, string primaryKeyPropertyName) : 
            base(foreignKeyPropertyName, primaryKeyPropertyName) {
            DependentToPrincipalNavigationName = dependentToPrincipalNavigationName;
        }
        public string DependentToPrincipalNavigationName { get; private set; }
    }
    public class ReferenceManager
    {
        const string STR_AddingReferences = "Adding references";
        const string STR_DevExpressXpfMvvm = "DevExpress.Mvvm.v17.2";
        const string STR_PresentationFramework = "PresentationFramework";
        const string STR_PresentationCore = "PresentationCore";
        const string STR_SystemDataEntity = "System.Data.Entity";
        const string STR_DataAnnotations = "System.ComponentModel.DataAnnotations";
        
        readonly IServiceContainer serviceContainer;
        /// <summary>
        /// Both services are looked up in the container on each access, not cached, so the
        /// container must hold them when a Generate method runs.
        /// </summary>
        ITemplatesPlatform TemplatesPlatform { get { return this.serviceContainer.GetService<ITemplatesPlatform>(); } }
        ISolutionTypesProvider SolutionTypesProvider { get { return this.serviceContainer.GetService<ISolutionTypesProvider>(); } }
        
        public ReferenceManager(IServiceContainer serviceContainer)
        {
            this.serviceContainer = serviceContainer;
        }
        /// <summary>
        /// Added by GenerateForViewModels as plain names with copyLocal false.
        /// </summary>
        string[] viewModelReferences = new string[] {
            "DevExpress.Data.v17.2",
            "DevExpress.Printing.v17.2.Core",
            STR_DevExpressXpfMvvm,
            STR_PresentationFramework,
            STR_PresentationCore,
            STR_SystemDataEntity,
            STR_DataAnnotations
        };
        /// <summary>
        /// References for WPF views, used by GenerateForViews only when the platform is WPF.
        /// </summary>
        string[] viewReferences = new string[] {
            "WindowsBase",
            "System.Xaml",
            "System.Drawing",
            "System.Windows.Forms",
            "UIAutomationProvider",
            "UIAutomationTypes",
            "DevExpress.Printing.v17.2.Core",
            "DevExpress.Xpf.Core.v17.2",
            "DevExpress.Xpf.Docking.v17.2",
            "DevExpress.Xpf.Grid.v17.2",
            "DevExpress.Xpf.Grid.v17.2.Core",
            "DevExpress.Xpf.Layout.v17.2.Core",
            "DevExpress.Xpf.LayoutControl.v17.2",
            "DevExpress.Xpf.NavBar.v17.2",
            "DevExpress.Xpf.Printing.v17.2",
            "DevExpress.Xpf.Ribbon.v17.2",
            "DevExpress.Xpf.Controls.v17.2",
            "DevExpress.Xpf.ReportDesigner.v17.2"
        };
        /// <summary>
        /// References for views on any platform other than WPF.
        /// </summary>
        string[] viewWinReferences = new string[] {
            "System.Drawing",
            "System.Windows.Forms",
            "DevExpress.BonusSkins.v17.2",
            "DevExpress.Data.v17.2",
            "DevExpress.Map.v17.2.Core",
            "DevExpress.Mvvm.v17.2",
            "DevExpress.XtraBars.v17.2",
            "DevExpress.XtraEditors.v17.2",
            "DevExpress.XtraGrid.v17.2",
            "DevExpress.XtraLayout.v17.2",
            "DevExpress.XtraNavBar.v17.2",
            "DevExpress.XtraPrinting.v17.2",
            "DevExpress.Utils.v17.2",
            "DevExpress.Printing.v17.2.Core"
        };

        /// <summary>
        /// A null container adds nothing at all, not even the shared data references.
        /// </summary>
        public void GenerateForDataModel(ScaffoldingDbContainerInfo container, bool async) {
            if(container == null)
                return;
            AddAssemblyReference(async, false, "DevExpress.Data.v17.2");
            AddAssemblyReference(async, false, STR_DevExpressXpfMvvm);
            AddAssemblyReference(async, false, string.Format("{0}.ViewModel", STR_DevExpressXpfMvvm));
            AddAssemblyReference(async, false, string.Format("{0}.DataModel", STR_DevExpressXpfMvvm));
            // The suffix comes from the context version: EF6Wcf gives "DataModel.WCF", EF6Core
            // gives "DataModel.EFCore", and any other version falls back to "DataModel.EF6".
            AddAssemblyReference(async, false, string.Format("{0}.DataModel.{1}", STR_DevExpressXpfMvvm, container.Info.Version == DevExpress.Xpf.Core.Design.Wizards.Internal.DbContextVersion.EF6Wcf ? "WCF" : container.Info.Version == DevExpress.Xpf.Core.Design.Wizards.Internal.DbContextVersion.EF6Core ? "EFCore" : "EF6"));
            // Entity Framework is added only when the container has an assembly; it is resolved to
            // a reference path and copied locally.
            if(container.Assembly != null)
                AddAssemblyReference(async, true, SolutionTypesProvider.GetAssemblyReferencePath(container.Assembly.AssemblyFullName, "EntityFramework"));
        }
        /// <summary>
        /// Platforms other than WPF get no extra reference here.
        /// </summary>
        public void GenerateForCommonViewModels(PlatformType platform, bool async) {
            if(platform == PlatformType.WPF)
                AddAssemblyReference(async, false, "DevExpress.Xpf.Core.v17.2");
        }
        public void GenerateForViewModels(Mvvm.DataModel.DataModelInfo dataModel, bool async) {
            viewModelReferences.ForEach(x => AddAssemblyReference(async, false, x));
            // GetEntityFrameworkReference returns null when the data model chain is incomplete,
            // and AddAssemblyReference drops null, so Entity Framework is then skipped while the
            // other view model references are still added.
            AddAssemblyReference(async, true, GetEntityFrameworkReference(dataModel));
        }
        public void GenerateForViews(PlatformType platform, bool async) {
            if(platform == PlatformType.WPF)
                viewReferences.ForEach(x => AddAssemblyReference(async, false, x));
            else
                viewWinReferences.ForEach(x => AddAssemblyReference(async, false, x));
            // Added for both platforms after the platform-specific list, with copyLocal true.
            AddAssemblyReference(async, true, "DevExpress.Images.v17.2");
        }
        void AddAssemblyReference(bool async, bool copyLocal, string reference) {
            // Returning on null lets callers pass a path lookup result without checking it first.
            if(reference == null)
                return;
            Log.Info("adding reference to {0}", reference);
            TemplatesPlatform.AddAssemblyReference(reference, copyLocal);
        }
        /// <summary>
        /// Returns null if the data model, its container or the container's assembly is missing;
        /// otherwise resolves the Entity Framework path from the assembly's full name.
        /// </summary>
        string GetEntityFrameworkReference(DevExpress.Xpf.Core.Design.Wizards.Mvvm.DataModel.DataModelInfo dataModel) {
            if(dataModel == null || dataModel.DbContainer == null || dataModel.DbContainer.Assembly == null)
                return null;
            return SolutionTypesProvider.GetAssemblyReferencePath(dataModel.DbContainer.Assembly.AssemblyFullName, "EntityFramework");
        }
    }
}
