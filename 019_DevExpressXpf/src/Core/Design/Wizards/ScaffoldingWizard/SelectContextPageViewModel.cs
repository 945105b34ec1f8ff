/*
 * Backs the wizard page where the user picks a data context. Initialize loads the solution's build
 * outputs on a background task, filters out Entity Framework and vendor-signed assemblies, and
 * discovers contexts in the remaining ones. The first context found is selected. Selection changes
 * refresh the EF version and WCF flags and raise AllowNextChanged, which the wizard uses to enable
 * Next. The page also offers links to help and support, and a shortcut that cancels the wizard and
 * starts a new Entity Framework model.
 */
using System;
using System.Linq;
using DevExpress.Design.Mvvm.Wizards;
using DevExpress.Mvvm.POCO;
using DevExpress.Design.Mvvm.Wizards.UI;
using DevExpress.Design.Mvvm;
using System.Threading.Tasks;
using System.Reflection;
using System.IO;
using DevExpress.Xpf.Core.Design.Wizards.Internal;
using DevExpress.Design.DataAccess;
using DevExpress.Design.VS;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm;
using DevExpress.Xpf.Core.Design.Wizards.Mvvm.MetaData;
using DevExpress.Utils.Design;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public class SelectContextPageViewModel : IScaffoldingWizardPage {
        DevExpress.Design.Mvvm.PlatformType platform;
        Action cancelWizard;
        readonly Func<AssemblyReference[]> getReferences;
        public SelectContextPageViewModel(PlatformType platform, Action cancelWizard, Func<AssemblyReference[]> getReferences) {
            // Starts in the loading state, so the no-context warning stays hidden until discovery
            // finishes.
            LoadingTypes = true;
            this.platform = platform;
            this.cancelWizard = cancelWizard;
            this.getReferences = getReferences;
        }

        public virtual DbContextViewModel[] Contexts { get; set; }
        public virtual DbContextViewModel SelectedContext { get; set; }
        public bool IsWcf { get { return SelectedContext != null && SelectedContext.ContextInfo.Version == DbContextVersion.EF6Wcf; } }
        public bool IsEF7 { get { return SelectedContext != null && SelectedContext.ContextInfo.Version == DbContextVersion.EF7; } }
        public bool IsEF6 { get { return SelectedContext != null && SelectedContext.ContextInfo.Version == DbContextVersion.EF6; } }
        public bool IsEF5 { get { return SelectedContext != null && SelectedContext.ContextInfo.Version == DbContextVersion.EF5; } }
        /// <summary>
        /// Called by the POCO view-model machinery when SelectedContext changes. The version flags
        /// are computed getters, so each is notified explicitly.
        /// </summary>
        protected void OnSelectedContextChanged() {
            FireAllowNextChanged();
            this.RaisePropertyChanged(x => x.IsWcf);
            this.RaisePropertyChanged(x => x.IsEF7);
            this.RaisePropertyChanged(x => x.IsEF6);
            this.RaisePropertyChanged(x => x.IsEF5);
        }
        public bool ShowNoContextWarning {
            // Shown only after loading ends, when discovery found no contexts.
            get { return !LoadingTypes && (Contexts == null || !Contexts.Any()); }
        }
        void FireAllowNextChanged() {
            // Raised with null sender and arguments; listeners re-read AllowNext.
            if (AllowNextChanged != null) AllowNextChanged(null, null);
        }
        public virtual bool LoadingTypes { get; set; }
        /// <summary>
        /// Initialize itself only queues another task, so the returned task completes before
        /// contexts are discovered. LoadingTypes turning false marks the real end.
        /// </summary>
        public Task InitializeAsync() {
            return Task.Factory.StartNew(Initialize);
        }
        private Assembly TryLoadAssembly(string path) {
            try {
                // Any load failure yields null, and the caller filters those results out.
                return Assembly.LoadFrom(path);
            } catch { 
                return null;
            }
        }
        void Initialize() {
            Task.Factory.StartNew(() => {
                var knownSystemAssemblies = new [] { "EntityFramework", "EntityFramework.Core", "EntityFramework.Relational" };
                var solutionTypesProvider = new SolutionTypesProvider();
                // Distinct drops an assembly that more than one output path resolves to.
                var solutionOutputs = solutionTypesProvider.GetSolutionOutputs().Select(TryLoadAssembly).Where(x => x != null).Distinct().ToArray();
                // Assemblies signed with the same public key token as this design assembly are
                // excluded, unless the name contains the test-classes marker.
                var dxToken = typeof(SelectContextPageViewModel).Assembly.GetName().GetPublicKeyToken();
                var assemblies = solutionOutputs.Where(a => !knownSystemAssemblies.Contains(a.GetName().Name))
                        .Where(a => !a.GetName().GetPublicKeyToken().SequenceEqual(dxToken) || a.GetName().Name.Contains("MvvmWizardsTestClasses")).ToArray();

                // The project's references are fetched once and passed to every discovery call.
                var references = getReferences();

                Contexts = assemblies
                    .SelectMany(x => DbContextLocator.DiscoverContexts(x, references))
                    .Select(x => new DbContextViewModel(x, FireAllowNextChanged, this.GetService<IDesignMessageDialog>()))
                    .ToArray();
                // Null when nothing was found, which leaves AllowNext false.
                SelectedContext = Contexts.FirstOrDefault();
                // Cleared last, so the warning is evaluated with Contexts already assigned.
                LoadingTypes = false;
            });
        }
        void OpenLinkAndLog(string uri) {
            try {
                // Process.Start hands the URI to the shell's handler. Failures are logged instead
                // of thrown.
                System.Diagnostics.Process.Start(uri);
            } catch (Exception ex) {
                Log.SendException(ex);
            }
        }
        public void NavigateToLearnMore() {
            string helpUri = platform == DevExpress.Design.Mvvm.PlatformType.Wpf 
                ? "https://documentation.vendor.example/#WPF/CustomDocument115267" 
                : "https://documentation.vendor.example/#WPF/CustomDocument115267";
            OpenLinkAndLog(helpUri);
        }
        public void MailtoSupport() {
            // The mail subject combines the platform name with a fixed string.
            string mailtoUri = string.Format("mailto:support@vendor.example?subject=Scaffolding Wizard {0} {1}", platform, "17.2.7.0");
            OpenLinkAndLog(mailtoUri);
        }
        public void NewEntityDataModel() {
            try {
                // The wizard is cancelled before the new-item creator runs. An exception from
                // either step is logged.
                cancelWizard();
                new DefaultDataAccessTechnologyNewItemFactory.EntityFrameworkItemCreator().Create();
            } catch (Exception ex) {
                Log.SendException(ex);
            }
        }
        public bool AllowNext {
            get {
                // A WCF context needs no provider; every other context type needs a selected
                // provider.
                return SelectedContext != null && (SelectedContext.SelectedProvider != null || IsWcf);
            }
        }
        public event EventHandler AllowNextChanged;
        public bool ShowBack { get { return false; } }
        public bool ShowNext { get { return true; } }
        public bool ShowCancel { get { return true; } }
        public bool RenameCancelToFinish { get { return false; } }
        public bool RenameNextToGenerate { get { return false; } }
    }
}
