/*
 * Backs a wizard page that lists tables for scaffolding, with per-table flags for generating a
 * view model, generating a view and marking the table read-only. SetTables wraps each TableInfo in
 * a POCO TableViewModel. It also builds three CheckHelpers: in each, the first lambda pushes one
 * state into the tables and the second reads the tables' flags back. A table's change handlers
 * report to the matching helper on the parent. They also recompute, in a chained task, which of
 * that table's generated file paths already exist in the project.
 */
namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Design.Mvvm;
    using DevExpress.Design.Mvvm.Wizards.UI;
    using DevExpress.Mvvm.POCO;

    public class SelectEntitiesPageViewModel : IScaffoldingWizardPage {
        TaskType taskType;
        public SelectEntitiesPageViewModel(TaskType taskType) {
            Tables = Enumerable.Empty<TableViewModel>();
            this.taskType = taskType;
        }
        public virtual IEnumerable<TableViewModel> Tables { get; set; }

        public virtual CheckHelper GenerateViewModelCheckHelper { get; set; }
        public virtual CheckHelper ReadonlyCheckHelper { get; set; }
        public virtual CheckHelper GenerateViewCheckHelper { get; set; }
        public void SetTables(IEnumerable<TableInfo> infos) {
            // The helpers are built before Tables is replaced, but their lambdas read Tables only
            // when called, so they act on the list assigned below.
            GenerateViewModelCheckHelper = new CheckHelper(
                state => {
                    foreach(var table in Tables)
                        table.GenerateViewModel = state;
                },
                () => Tables.Select(x => x.GenerateViewModel));
            ReadonlyCheckHelper = new CheckHelper(
                state => {
                    // Views are skipped, so a bulk read-only toggle never changes a view's flag,
                    // which stays true from the loop at the end of SetTables.
                    foreach(var table in Tables.Where(x => !x.Info.IsView))
                        table.Readonly = state;
                },
                () => Tables.Select(x => x.Readonly));
            GenerateViewCheckHelper = new CheckHelper(
                state => {
                    foreach(var table in Tables)
                        table.GenerateView = state;
                },
                () => Tables.Select(x => x.GenerateView));
            // ViewModelSource.Create yields a POCO proxy whose virtual property setters call the
            // matching On...Changed methods. ToList fixes the instances, so the helpers and the
            // loop below work on the same objects.
            Tables = infos.Select(x => ViewModelSource.Create(() => new TableViewModel(x, this))).ToList();
            GenerateViewModelCheckHelper.AllChecked = true;
            GenerateViewCheckHelper.AllChecked = true;
            // Read-only starts off for every table, and the loop then turns it on only for views;
            // for example, a table and a view end as false and true.
            ReadonlyCheckHelper.AllChecked = false;
            foreach(var table in Tables)
                table.Readonly = table.Info.IsView;
        }
        /// <summary>
        /// Offered only when the task type is Complete.
        /// </summary>
        public bool GenerateUIAvailable { get { return taskType == TaskType.Complete; } }
        public bool ShowBack { get { return true; } }            
        public bool ShowNext { get { return true; } }
        public bool ShowCancel { get { return true; } }
        public bool RenameCancelToFinish { get { return false; } }
        /// <summary>
        /// The forward button is relabeled as Generate, while Cancel keeps its label.
        /// </summary>
        public bool RenameNextToGenerate { get { return true; } }
    }
    public class TableViewModel {
        SelectEntitiesPageViewModel parent;
        /// <summary>
        /// Starts as an already-started empty task so the first UpdateCollisions call has something
        /// to chain onto.
        /// </summary>
        public System.Threading.Tasks.Task updateCollisionsTask = System.Threading.Tasks.Task.Factory.StartNew(() => { });
        public TableViewModel(TableInfo info, SelectEntitiesPageViewModel parent) {
            this.parent = parent;
            Info = info;
            GeneratedName = info.Name;
            UpdateCollisions();
        }
        public TableInfo Info { get; private set; }
        /// <summary>
        /// Each {0} in a path template becomes the table name. For table Order with
        /// GenerateViewModel on, Readonly off and GenerateView off, it yields four paths under
        /// ViewModels\Order: OrderCollectionViewModel and OrderViewModel, each in .cs and .vb.
        /// </summary>
        string[] GetGeneratedItems(string tableName) {
            var list = new List<string>();
            if(GenerateViewModel) {
                list.Add(@"ViewModels\{0}\{0}CollectionViewModel.cs");
                list.Add(@"ViewModels\{0}\{0}CollectionViewModel.vb");
                if(!Readonly) {
                    list.Add(@"ViewModels\{0}\{0}ViewModel.cs");
                    list.Add(@"ViewModels\{0}\{0}ViewModel.vb");
                }
                if(GenerateView) {
                    list.Add(@"Views\{0}\{0}CollectionView.xaml");
                    list.Add(@"Views\{0}\{0}CollectionView.xaml.cs");
                    list.Add(@"Views\{0}\{0}CollectionView.xaml.vb");
                    if(!Readonly) {
                        list.Add(@"Views\{0}\{0}View.xaml");
                        list.Add(@"Views\{0}\{0}View.xaml.cs");
                        list.Add(@"Views\{0}\{0}View.xaml.vb");
                    }
                }
            }
            return list.Select(x => string.Format(x, tableName)).ToArray();
        }
        void UpdateCollisions() {
            // Each call chains a continuation onto the previous one, so recomputations run in call
            // order. The flags and GeneratedName are read when the continuation runs, not when it
            // is queued.
            updateCollisionsTask = updateCollisionsTask.ContinueWith(t => ProjectItemNameCollisions = GetGeneratedItems(GeneratedName).Where(Info.ItemExists).ToArray());
        }

        public virtual string[] ProjectItemNameCollisions { get; set; }

        public virtual string GeneratedName { get; set; }
        protected void OnGeneratedNameChanged() {
            UpdateCollisions();
        }

        public virtual bool Readonly { get; set; }

        /// <summary>
        /// Notifies the parent's helper so its aggregate state follows single-table edits, then
        /// refreshes collisions because the generated file list depends on this flag.
        /// </summary>
        protected void OnReadonlyChanged() {
            parent.ReadonlyCheckHelper.ItemChanged();
            UpdateCollisions();
        }

        public virtual bool GenerateView { get; set; }

        protected void OnGenerateViewChanged() {
            parent.GenerateViewCheckHelper.ItemChanged();
            UpdateCollisions();
        }

        public virtual bool GenerateViewModel { get; set; }

        protected void OnGenerateViewModelChanged() {
            parent.GenerateViewModelCheckHelper.ItemChanged();
            UpdateCollisions();
        }
    }
}
