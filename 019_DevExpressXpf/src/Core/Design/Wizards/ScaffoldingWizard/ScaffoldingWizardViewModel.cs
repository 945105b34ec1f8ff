/*
 * Drives a four-page wizard that generates MVVM code from an Entity Framework data context: pick a
 * context, validate it, select entities, then generate. The constructor builds the page view
 * models, and Next and Back move SelectedPage between them. Moving past the context page builds
 * the data model and entity list on a background task and reports problems through the shared
 * wizard log. The dataModel and container fields set there are read later by Generate. Generation
 * then builds the project and finishes on the UI thread, with Cancel disabled until it is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public class ScaffoldingWizardViewModel {
        private SelectContextPageViewModel selectContextPageViewModel;
        private ContextErrorPageViewModel contextErrorPageViewModel;
        private SelectEntitiesPageViewModel selectEntitiesPageViewModel;
        internal GenerationLogPageViewModel generationLogPageViewModel;
        private ScaffoldingWizardSettings settings;
        private DevExpress.Xpf.Core.Design.Wizards.Mvvm.ITemplatesPlatform templatesPlatform;
        private DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.IWcfEdmInfoProvider wcfEdmInfoProvider;
        private DevExpress.Design.Mvvm.ITemplatesCodeGen codeGen;
        private DevExpress.Xpf.Native.OrmMeta.IModel dataModel;
        private DevExpress.Xpf.Core.Design.Wizards.Mvvm.ScaffoldingDbContainerInfo container;
        /// <summary>
        /// Lazy, so the project item list is fetched only on the first name-collision check and
        /// then reused by every later check.
        /// </summary>
        private System.Lazy<DevExpress.Xpf.Core.Design.Wizards.Mvvm.ProjectItemInfo[]> projectItems;
        /// <summary>
        /// Holds the result of the last model build, so that Next from the error page can show the
        /// entities without rebuilding them.
        /// </summary>
        private EntityInfo[] entities;
        public object[] Pages { get; private set; }
        public virtual object SelectedPage { get; set; }
        public ScaffoldingWizardViewModel(ScaffoldingWizardSettings settings, DevExpress.Mvvm.IServiceContainer container) {
            templatesPlatform = container.GetService<DevExpress.Xpf.Core.Design.Wizards.Mvvm.ITemplatesPlatform>();
            wcfEdmInfoProvider = container.GetService<DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.IWcfEdmInfoProvider>();
            codeGen = container.GetService<DevExpress.Design.Mvvm.ITemplatesCodeGen>();
            this.settings = settings;
            // The array order sets the page order: context, error/validation, entities, generation
            // log. Each page is a POCO view model so its virtual properties raise change
            // notifications.
            Pages = new object[] { selectContextPageViewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new SelectContextPageViewModel(this.settings.Platform, Cancel, templatesPlatform.GetSolutionReferences)), contextErrorPageViewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new ContextErrorPageViewModel()), selectEntitiesPageViewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new SelectEntitiesPageViewModel(this.settings.Type)), generationLogPageViewModel = DevExpress.Mvvm.POCO.ViewModelSource.Create(() => new GenerationLogPageViewModel()) };
            // Makes this wizard each page's parent view model, so services such as the window and
            // dialog services can be resolved through it.
            selectContextPageViewModel.SetParentViewModel(this);
            contextErrorPageViewModel.SetParentViewModel(this);
            selectEntitiesPageViewModel.SetParentViewModel(this);
            generationLogPageViewModel.SetParentViewModel(this);
            // When a page other than the context page is shown, the context page's changes force
            // AllowNext to true. While that page is shown, AllowNext follows the page's own flag.
            selectContextPageViewModel.AllowNextChanged += (s, e) => AllowNext = SelectedPage != selectContextPageViewModel || selectContextPageViewModel.AllowNext;
            AllowNext = false;
            AllowCancel = true;
            SelectedPage = selectContextPageViewModel;
            projectItems = new System.Lazy<DevExpress.Xpf.Core.Design.Wizards.Mvvm.ProjectItemInfo[]>(templatesPlatform.GetProjectItems);
            // Starts loading the available contexts. Next stays disabled until the context page
            // reports it can proceed.
            selectContextPageViewModel.InitializeAsync();
        }
        public virtual bool AllowNext { get; set; }
        public virtual bool AllowCancel { get; set; }
        public System.Threading.Tasks.Task<EntityInfo[]> MakeEntityInfosAsync() {
            // The log is cleared first, so the HasErrors and HasWarnings checks in Next only see
            // messages from this run.
            DevExpress.Design.Mvvm.Wizards.Log.Clear();
            return System.Threading.Tasks.Task.Factory.StartNew(() => {
                try {
                    var viewModel = selectContextPageViewModel.SelectedContext;
                    var contextInfo = viewModel.ContextInfo;
                    // Falls back to the SQL Server provider when the user chose no provider.
                    var provider = viewModel.SelectedProvider == null ? DevExpress.Xpf.Core.Design.Wizards.Internal.EF6Provider.SqlServer : viewModel.SelectedProvider.Provider;
                    DevExpress.Design.Mvvm.Wizards.Log.Info("scaffolding has started. Platform {0}, task {1}, UI {2}.", settings.Platform, settings.Type, settings.UI);
                    DevExpress.Design.Mvvm.Wizards.Log.Info("context: assembly {0}, type {1}, provider {2}", contextInfo.Type.Assembly.FullName, contextInfo.Type.FullName, provider);
                    // A non-public context type is logged as an error and yields null. Next then
                    // sees HasErrors and shows the fatal error.
                    if(!contextInfo.Type.IsPublic) {
                        DevExpress.Design.Mvvm.Wizards.Log.Error("type {0} must be public.", contextInfo.Type.FullName);
                        return null;
                    }
                    string edmUri = "";
                    // For WCF data service contexts, the metadata is built from the service source
                    // URL. Other contexts are instantiated with the chosen provider while the
                    // context's references are made resolvable.
                    if(contextInfo.Version == DevExpress.Xpf.Core.Design.Wizards.Internal.DbContextVersion.EF6Wcf) {
                        contextInfo.LoadEntityAssemblies();
                        edmUri = wcfEdmInfoProvider.GetSourceUrl(contextInfo.Type);
                        var metadataWorkspaceBuilder = new DevExpress.Xpf.Core.Design.Wizards.Mvvm.EntityFramework.WcfMetadataWorkspaceBuilder(wcfEdmInfoProvider);
                        var metadataWorkspace = metadataWorkspaceBuilder.Build(contextInfo.Type);
                        dataModel = DevExpress.Xpf.Native.OrmMeta.OrmMetaFactory.CreateModel(metadataWorkspace, contextInfo.Type);
                    } else {
                        DevExpress.Xpf.Core.Design.Wizards.Internal.DbContextLocator.WithAssemblyResolve(contextInfo.References, () => {
                            var dataContext = contextInfo.MakeDescendantInstance(provider);
                            dataModel = DevExpress.Xpf.Native.OrmMeta.OrmMetaFactory.CreateModel(dataContext, contextInfo.Type);
                        });
                    }
                    // Validation runs inside the same assembly-resolve scope, because the model
                    // may touch types from the context's referenced assemblies.
                    DevExpress.Xpf.Core.Design.Wizards.Mvvm.OrmMeta.DbContextValidationResult[] validationResults = null;
                    DevExpress.Xpf.Core.Design.Wizards.Internal.DbContextLocator.WithAssemblyResolve(contextInfo.References, () => {
                        validationResults = DevExpress.Xpf.Core.Design.Wizards.Mvvm.OrmMeta.DbContextValidator.ValidateModel(dataModel);
                    });
                    foreach(var result in validationResults) {
                        string message = string.Format("Validation failed for entity {0}: ", result.ClrType);
                        // A failure kind other than the two handled here is still logged, but only
                        // with the "Validation failed for entity" prefix.
                        switch(result.Failure) {
                            case DevExpress.Xpf.Core.Design.Wizards.Mvvm.OrmMeta.DbContextValidationFailure.LackOfBackingKeyProperty:
                                message += string.Format("There are no explicit foreign key properties backing the {0} navigation property.", result.Member);
                                break;
                            case DevExpress.Xpf.Core.Design.Wizards.Mvvm.OrmMeta.DbContextValidationFailure.LackOfBackingNavigationProperty:
                                message += string.Format("There is no corresponding navigation property on the other end of the association for the {0} navigation property.", result.Member);
                                break;
                        }
                        // Validation problems are warnings, not errors. The user can still
                        // continue from the error page.
                        DevExpress.Design.Mvvm.Wizards.Log.Warning(message);
                    }
                    // The container and dataModel fields set here are what Generate later passes
                    // to the code generator.
                    container = new DevExpress.Xpf.Core.Design.Wizards.Mvvm.ScaffoldingDbContainerInfo(contextInfo, edmUri);
                    return dataModel.GetEntityTypes().Select(x => new EntityInfo(x, IsProjectItemExist)).ToArray();
                } catch(Exception ex) {
                    // Any exception is sent to the log, and the task returns null instead of
                    // faulting.
                    DevExpress.Design.Mvvm.Wizards.Log.SendException(ex);
                    return null;
                }
            });
        }
        /// <summary>
        /// Reports whether a project item already uses the given name, either as an item name or as
        /// a file name after the common file-name prefix.
        /// </summary>
        private bool IsProjectItemExist(string itemName) {
            var items = projectItems.Value;
            foreach(var item in items) {
                if(string.Equals(item.Name, itemName, System.StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            // Trims the first file name one character at a time until every item's file name
            // starts with it. For "C:\P\A.cs" and "C:\P\B.cs" this gives "C:\P\", so "Common"
            // matches a file named "C:\P\Common".
            string prefix = items.First().FileName;
            while(!items.All(x => x.FileName.StartsWith(prefix))) {
                prefix = prefix.Substring(0, prefix.Length - 1);
            }
            foreach(var item in items) {
                if(string.Equals(item.FileName, prefix + itemName, StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }
        public void Next() {
            // From the context page, the wizard shows validation progress and disables Next until
            // the model build completes.
            if(SelectedPage == selectContextPageViewModel) {
                SelectedPage = contextErrorPageViewModel;
                contextErrorPageViewModel.ShowValidationProgress();
                AllowNext = false;
                MakeEntityInfosAsync().ContinueWith(t => {
                    AllowNext = true;
                    entities = t.Result;
                    // Errors keep the wizard on the error page with Next disabled. Warnings keep
                    // it there with Next enabled, so the user must confirm. A clean build goes
                    // straight to the entity page.
                    if(DevExpress.Design.Mvvm.Wizards.Log.HasErrors()) {
                        AllowNext = false;
                        contextErrorPageViewModel.ShowFatalError();
                        return;
                    }
                    if(DevExpress.Design.Mvvm.Wizards.Log.HasWarnings()) {
                        contextErrorPageViewModel.ShowWarning();
                        return;
                    }
                    SelectedPage = selectEntitiesPageViewModel;
                    selectEntitiesPageViewModel.SetTables(entities);
                });
            } else if(SelectedPage == contextErrorPageViewModel) {
                SelectedPage = selectEntitiesPageViewModel;
                selectEntitiesPageViewModel.SetTables(entities);
            } else if(SelectedPage == selectEntitiesPageViewModel && CanGenerate()) {
                // Captured on the calling thread so the final step (Finish, completion, and
                // re-enabling Cancel) is scheduled on the UI context.
                var uiContext = System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext();
                SelectedPage = generationLogPageViewModel;
                AllowCancel = false;
                generationLogPageViewModel.StartGeneration();
                // Cleared so the generation log shows only generation messages.
                DevExpress.Design.Mvvm.Wizards.Log.Clear();
                GenerateAsync().ContinueWith(t => {
                    // The steps run in order: code generation, project build, the Building
                    // progress report, and then finishing up.
                    templatesPlatform.BuildProjectAsync()
                        .ContinueWith(_ => generationLogPageViewModel.ReportProgress(DevExpress.Design.Mvvm.ProgressStep.Building))
                        .ContinueWith(_ => {
                            try {
                                templatesPlatform.Finish();
                            } finally {
                                generationLogPageViewModel.ReportProgress(DevExpress.Design.Mvvm.ProgressStep.FinishingUp);
                                generationLogPageViewModel.CompleteGeneration();
                                AllowCancel = true;
                            }
                        }, uiContext);
                });
            }
        }
        public void Back() {
            if(SelectedPage == selectEntitiesPageViewModel)
                SelectedPage = selectContextPageViewModel;
            else if(SelectedPage == contextErrorPageViewModel) {
                SelectedPage = selectContextPageViewModel;
                // Next was disabled when the error page was entered, so its state is restored from
                // the context page.
                AllowNext = selectContextPageViewModel.AllowNext;
            } else if(SelectedPage == generationLogPageViewModel)
                SelectedPage = selectEntitiesPageViewModel;
        }
        public void Cancel() {
            this.GetService<DevExpress.Mvvm.ICurrentWindowService>().Close();
        }
        /// <summary>
        /// Runs generation off the calling thread. Failures are logged rather than thrown, so the
        /// build and finish steps in Next still run.
        /// </summary>
        private System.Threading.Tasks.Task GenerateAsync() {
            return System.Threading.Tasks.Task.Factory.StartNew(() => {
                try {
                    Generate();
                } catch(Exception ex) {
                    DevExpress.Design.Mvvm.Wizards.Log.Error("generation error has occurred");
                    DevExpress.Design.Mvvm.Wizards.Log.SendException(ex);
                }
            });
        }
        private void Generate() {
            // Maps each entity row to a descriptor that carries its generated name and its view,
            // read-only and view-model choices.
            var entityTypeDescriptors = selectEntitiesPageViewModel.Tables
                .Select(vm => new { vm, info = (EntityInfo)vm.Info })
                .Select(a => new DevExpress.Design.Mvvm.EntityTypeDescriptor(a.info.Type, a.vm.GeneratedName) { IsGenerateView = a.vm.GenerateView, IsUserSelectedReadOnly = a.vm.Readonly, IsSelected = a.vm.GenerateViewModel })
                .ToList();
            // Combines descriptors for every entity type in the model with the user's selections,
            // and passes the settings and data model read by the code generator.
            var context = new DevExpress.Design.Mvvm.TemplateGenerationContext(settings.Platform, settings.Type, settings.UI, DevExpress.Design.Mvvm.TemplateGenerationContext.GetDescriptorForAllEntities(dataModel.GetEntityTypes(), entityTypeDescriptors), dataModel, null);
            codeGen.GenerateDocumentsView(context, container, DevExpress.Design.Mvvm.ViewModelType.EntityRepository, true, generationLogPageViewModel.ReportProgress);
        }
        /// <summary>
        /// Collects output names that already exist in the project and asks the user to confirm
        /// overwriting them. Returns false if the user does not press OK.
        /// </summary>
        private bool CanGenerate() {
            var contextType = selectContextPageViewModel.SelectedContext.ContextInfo.Type;
            var tables = selectEntitiesPageViewModel.Tables;
            List<string> collisions = new List<string>();
            if(IsProjectItemExist("Common")) {
                collisions.Add("Common");
            }
            if(IsProjectItemExist(contextType.Name + "DataModel")) {
                collisions.Add(contextType.Name + "DataModel");
            }
            if(IsProjectItemExist("Resources")) {
                // A Resources collision counts only when at least one entity will have a view
                // generated.
                if(tables.Where(x => x.GenerateView).Any())
                    collisions.Add("Resources");
            }
            var entityCollisions = tables.Where(x => x.ProjectItemNameCollisions.Any()).Select(x => x.Info.Name).ToArray();
            string collisionMessage = "";
            if(collisions.Any()) {
                // Aggregate is called only after Any confirms there is at least one name. For
                // Common and Resources the text ends "Common, Resources".
                collisionMessage = string.Format("The following directories will be overwritten.\n{0}", collisions.Aggregate((x, y) => x + ", " + y));
            }
            if(entityCollisions.Any()) {
                // A blank line separates the directory part from the entity part when both are
                // present.
                if(!string.IsNullOrEmpty(collisionMessage))
                    collisionMessage += "\n\n";
                collisionMessage += string.Format("Some files related to the following entities will be overwritten.\n{0}", entityCollisions.Aggregate((x, y) => x + ", " + y));
            }
            if(!string.IsNullOrEmpty(collisionMessage)) {
                var messageDialog = this.GetService<DevExpress.Design.Mvvm.Wizards.UI.IDesignMessageDialog>();
                var result = messageDialog.Show(null, collisionMessage, System.Windows.MessageBoxButton.OKCancel);
                if(result != System.Windows.MessageBoxResult.OK)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a document with the header in 14pt opaque red, followed by one paragraph for each
        /// current log message.
        /// </summary>
        public static System.Windows.Documents.FlowDocument GetErrorMessageDocument(string headerText) {
            var flowDocument = new System.Windows.Documents.FlowDocument();
            var headerParagraph = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(headerText)) { FontSize = 14, Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 204, 0, 0)) };
            flowDocument.Blocks.Add(headerParagraph);
            foreach(var message in DevExpress.Design.Mvvm.Wizards.Log.GetMessages()) {
                var paragraph = new System.Windows.Documents.Paragraph(new System.Windows.Documents.Run(message)) { Margin = new System.Windows.Thickness(0, 1, 0, 1) };
                flowDocument.Blocks.Add(paragraph);
            }
            return flowDocument;
        }
    }
}
