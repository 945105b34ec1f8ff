using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;

#pragma warning disable 618
namespace ch.AlraBex.Lantaria {
    /// <summary>
    /// This class provides the base functionalities of a wizard content pane.
    /// </summary>
    [Obsolete]
    public class WizardContentPaneBaseOld : UserControl {

        /// <summary>
        /// Null when built through a constructor without a dialog, until the WizardDialog setter
        /// assigns it.
        /// </summary>
        private WizardDialogBaseOld m_wizardDialog;
        private string m_paneLongDescription = string.Empty;
        private string m_paneShortDescription = string.Empty;
        private bool m_skip;
        private bool m_firstLoad = true;
        private IContainer components;

        #region Events

        /// <summary>
        /// The event that will be fired when the finish has been done successefuly.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// The event that will be fired after the is event has been fired to allow or disallow the cancellation of the wizard.
        /// </summary>
        public event CancelEventHandler Canceled;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the long pane description.
        /// </summary>
        /// <value>The long pane description.</value>
        public string PaneLongDescription {
            get { return m_paneLongDescription; }
            set { m_paneLongDescription = value; }
        }

        /// <summary>
        /// Gets or sets the short pane description.
        /// </summary>
        /// <value>The short pane description.</value>
        public string PaneShortDescription {
            get { return m_paneShortDescription; }
            set { m_paneShortDescription = value; }
        }

        /// <summary>
        /// Gets a reference to the Wizard Dialog.
        /// </summary>
        /// <value>The wizard dialog.</value>
        public virtual WizardDialogBaseOld WizardDialog {
            get { return m_wizardDialog; }
            set {
                // Constructors write the field directly, so OnWizardDialogChanged runs only
                // through this setter.
                m_wizardDialog = value;
                OnWizardDialogChanged();
            }
        }

        /// <summary>
        /// Return true if users are allowed to navigate foward.
        /// </summary>
        /// <returns></returns>
        public virtual bool CanMoveForward => true;

        /// <summary>
        /// Return true if the pane contents is loaded or false otherwise
        /// </summary>
        /// <returns></returns>
        public bool FirstLoad {
            // Starts true. Nothing in this class sets it to false; only callers of the setter do.
            get { return m_firstLoad; }
            set { m_firstLoad = value; }
        }

        /// <summary>
        /// Get the ability to return the text of the next button
        /// </summary>
        /// <returns></returns>
        public virtual string NextButtonText => Winform.Properties.Resources.NextButtonDefaultText;

        /// <summary>
        /// Get the ability to skip the page or to go to it.
        /// </summary>
        /// <returns></returns>
        public virtual bool Skip {
            get { return m_skip; }
            set { m_skip = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public WizardContentPaneBaseOld() {
            InitializeComponent();
            m_skip = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wizardDialog">Wizard dialog that hosts this pane.</param>
        public WizardContentPaneBaseOld(WizardDialogBaseOld wizardDialog) : this() {
            // Every constructor chains through this(), so InitializeComponent runs before any
            // field is assigned.
            m_wizardDialog = wizardDialog;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shortDescription">The short description title.</param>
        /// <param name="longDescription">The long description title.</param>
        public WizardContentPaneBaseOld(string shortDescription, string longDescription)
            : this() {
            // The values are stored as given. Without this constructor both descriptions stay
            // empty strings.
            m_paneShortDescription = shortDescription;
            m_paneLongDescription = longDescription;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="wizardDialog">The wizard dialog that hosts this pane.</param>
        /// <param name="shortDescription">The short description title.</param>
        /// <param name="longDescription">The long description title.</param>
        public WizardContentPaneBaseOld(WizardDialogBaseOld wizardDialog, string shortDescription,
                                     string longDescription)
            : this() {
            m_wizardDialog = wizardDialog;
            m_paneShortDescription = shortDescription;
            m_paneLongDescription = longDescription;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save the wizard data. This method will be called everytime the user click
        /// Next, Previous or Cancel
        /// </summary>
        public virtual void SaveChanges() {
        }

        /// <summary>
        /// Executes the finalization of the wizard. Fires the Finished event.
        /// This method reformat data and save it.
        /// </summary>
        public virtual void Finish() {
            if (Finished != null) {
                Finished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Executes the cancellation of the wizard. Fires the Cancel event.
        /// Returns true if the wizard is effectively terminated.
        /// </summary>
        /// <returns></returns>
        public virtual bool Cancel() {
            // With no subscriber this returns true. Otherwise it returns CancelEventArgs.Cancel
            // after all handlers have run. That value starts false, so the result is true only if
            // some handler set it.
            if (Canceled != null) {
                var cep = new CancelEventArgs();
                Canceled(this, cep);
                return cep.Cancel;
            }
            return true;
        }

        /// <summary>
        /// Display a simple Yes/No question message box in order to be able to
        /// cancel the wizard.
        /// </summary>
        /// <returns></returns>
        public virtual DialogResult DisplayConfirmationMsgBox(string title, string message) {
            // Parent is the owner of the message box. It is null while the pane is not yet added
            // to a container.
            return LantariaMessageBox.ShowQuestionYesNo(Parent, title, message);
        }

        /// <summary>
        /// This method return the help topic associated with the current pane
        /// </summary>
        /// <returns>The html help topic</returns>
        public virtual string GetHelpTopic() {
            // An empty string means the pane has no help topic.
            return ""; //to be overriden by the pane
        }

        /// <summary>
        /// Check if the current pane is valid to proceed to the following operation.
        /// </summary>
        /// <returns>
        /// True if the following pane is allowed to be reached.
        /// </returns>
        public virtual bool Validate() {
            // This hides ContainerControl.Validate. Calls made through a ContainerControl or
            // UserControl reference reach the form validation, not this method.
            return true;
        }

        /// <summary>
        /// Check if the current pane enables the back capability of the wizard associated.
        /// </summary>
        /// <returns>
        /// True if the back capacility is allowed, otherwise false
        /// </returns>
        public virtual bool AllowBack() {
            // All Allow* methods default to true. WizardFinishReportPaneOld overrides AllowBack
            // and AllowCancel.
            return true;
        }

        /// <summary>
        /// Check if the current pane enables the next capability of the wizard associated.
        /// </summary>
        /// <returns>
        /// True if the next capacility is allowed, otherwise false
        /// </returns>
        public virtual bool AllowNext() {
            return true;
        }

        /// <summary>
        /// Check if the current pane enables the cancel capability of the wizard associated.
        /// </summary>
        /// <returns>
        /// True if the cancel capacility is allowed, otherwise false
        /// </returns>
        public virtual bool AllowCancel() {
            return true;
        }

        /// <summary>
        /// Check if the current pane is allowed to be finished.
        /// </summary>
        /// <returns></returns>
        public virtual bool AllowFinish() {
            return true;
        }

        /// <summary>
        /// When visited, call this code
        /// Note : never call the wizard control within both OnSelected and Validate. Or it makes an infinite loop.
        /// </summary>
        public virtual void OnSelected() {
        }

        /// <summary>
        /// Load the default values of the controls used in the pane.
        /// </summary>
        protected virtual void LoadDefaultValues() {
        }

        /// <summary>
        /// Event occuring when the wizard dialog property is changed.
        /// </summary>
        protected virtual void OnWizardDialogChanged() {
        }

        #endregion

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Runs after base.OnLoad raises Load, so Load handlers see the controls before the
            // defaults are applied.
            LoadDefaultValues();
        }
        #region Component designer generated methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // WizardContentPaneBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WizardContentPaneBase";
            this.Size = new System.Drawing.Size(542, 303);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
