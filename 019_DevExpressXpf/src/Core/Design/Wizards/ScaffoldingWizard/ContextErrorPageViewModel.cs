/*
 * Holds the state of the DbContext validation page. Three methods move the page between validation
 * in progress, a warning, and a fatal error by setting whether Next is offered and whether
 * validation is running. The two outcome methods also raise a change for ErrorMessageDocument, so
 * the view rebuilds the message.
 */
using DevExpress.Mvvm.POCO;
using System.Linq.Expressions;
using System.Windows.Documents;

namespace DevExpress.Xpf.Core.Design.Wizards.ScaffoldingWizard {
    public class ContextErrorPageViewModel : IScaffoldingWizardPage {
        public virtual bool ShowNext { get; set; }
        public virtual bool IsValidationInProgress { get; set; }
        public bool ShowBack { get { return true; } }
        public bool ShowCancel { get { return true; } }
        public bool RenameCancelToFinish { get { return false; } }
        public bool RenameNextToGenerate { get { return false; } }
        /// <summary>
        /// A new document is built on every read, and the view only asks again when a change
        /// notification is raised for this property.
        /// </summary>
        public FlowDocument ErrorMessageDocument { get { return ScaffoldingWizardViewModel.GetErrorMessageDocument("DbContext validation issues"); } }
        public void ShowFatalError() {
            ShowNext = false;
            IsValidationInProgress = false;
            this.RaisePropertyChanged(x => x.ErrorMessageDocument);
        }

        public void ShowWarning() {
            ShowNext = true;
            IsValidationInProgress = false;
            this.RaisePropertyChanged(x => x.ErrorMessageDocument);
        }

        /// <summary>
        /// Raises no change for ErrorMessageDocument, so the last bound message stays in place
        /// while validation runs.
        /// </summary>
        public void ShowValidationProgress() {
            ShowNext = true;
            IsValidationInProgress = true;
        }
    }
}
