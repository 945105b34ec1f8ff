/*
 * Drives the final wizard page, which shows generation progress as five lines and then switches to
 * a warning/error log if generation logged any problems. StartGeneration must run first because it
 * creates Lines; ReportProgress then moves the in-progress and completed flags across those lines,
 * and CompleteGeneration decides between the progress view and the log. Lines are created through
 * ViewModelSource, so their flag changes notify the view.
 */
using System.Windows;
using System.Windows.Documents;
using DevExpress.Design.Mvvm;
using DevExpress.Design.Mvvm.Wizards;
using DevExpress.Mvvm.POCO;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public class GenerationLogPageViewModel : IScaffoldingWizardPage {
        public bool ShowBack { get { return false; } }
        public bool ShowNext { get { return false; } }
        public bool ShowCancel { get { return true; } }
        public bool RenameCancelToFinish { get { return true; } }
        public bool RenameNextToGenerate { get { return false; } }

        public virtual bool ShowGenerationInProgress { get; set; }
        public virtual bool ShowLog { get; set; }
        public virtual ProgressLine[] Lines { get; set; }
        public FlowDocument ErrorMessageDocument { get { return ScaffoldingWizardViewModel.GetErrorMessageDocument("There were warnings or errors during generation"); } }

        public class ProgressLine {
            public virtual string Text { get; set; }
            public virtual bool IsInProgress { get; set; }
            public virtual bool IsCompleted { get; set; } 
            public virtual ProgressStep Step { get; set; }
        }
        /// <summary>
        /// Only the first line starts as in progress, and the log stays hidden until
        /// CompleteGeneration decides otherwise.
        /// </summary>
        public void StartGeneration() {
            Lines = new[] {
                ViewModelSource.Create(() => new ProgressLine() { IsCompleted = false, IsInProgress = true, Text = "Adding References", Step = ProgressStep.References}),
                ViewModelSource.Create(() => new ProgressLine() { IsCompleted = false, IsInProgress = false, Text = "Generating View Models", Step = ProgressStep.ViewModels}),
                ViewModelSource.Create(() => new ProgressLine() { IsCompleted = false, IsInProgress = false, Text = "Generating Views", Step = ProgressStep.Views}),
                ViewModelSource.Create(() => new ProgressLine() { IsCompleted = false, IsInProgress = false, Text = "Building Project", Step = ProgressStep.Building}),
                ViewModelSource.Create(() => new ProgressLine() { IsCompleted = false, IsInProgress = false, Text = "Finishing Up", Step = ProgressStep.FinishingUp}),
            };
            ShowGenerationInProgress = true;
            ShowLog = false;
        }
        public void CompleteGeneration() {
            // The two flags are exclusive: any warning or error shows the log and hides the
            // progress view.
            ShowLog = Log.HasWarnings() || Log.HasErrors();
            ShowGenerationInProgress = !ShowLog;
            // ErrorMessageDocument is computed with no setter, so bindings only re-read it when
            // notified here.
            this.RaisePropertyChanged(x => x.ErrorMessageDocument);
            ReportProgress(ProgressStep.Completed);
        }
        /// <summary>
        /// A line is in progress when its step's integer value is exactly one above the reported
        /// step, and completed when its value is at most the reported one. For example, reporting a
        /// step whose value is 2 marks the lines with values up to 2 completed and the line with
        /// value 3 in progress. Lines must already be set, or the loop throws.
        /// </summary>
        public void ReportProgress(ProgressStep step) {
            foreach (var item in Lines) {
                item.IsInProgress = (int)item.Step - 1 == (int)step;
                item.IsCompleted = (int)item.Step <= (int)step;
            }
        }
    }
}
