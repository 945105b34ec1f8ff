/*
 * Provides the wizard page where the user picks the destination folder and file name for a data
 * repository copy, working on the CopyDataManagementJobOptions passed to the constructor. On
 * activation the embedded filename selection control is filled from the destination options,
 * falling back to the source location. On deactivation the control's values are written back into
 * those options. While the auto checkbox is checked, the file name is generated from the source
 * repository identifier plus the configured extension. Errors and warnings raised by the embedded
 * control are shown against the control that sent them, and every control change recomputes
 * AllowNext from OnValidated.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.DataManagement.Common;
    using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
    using ch.AlraBex.Lantaria.Forms.Wizard;

    public class CopyDataRepositoryDestinationWizardControl : ch.AlraBex.Lantaria.Controls.WizardContentPaneBase
    {
        #region Fields

        /// <summary>
        /// The options read on activation and written on deactivation; the constructor does not
        /// check them, so a null value only fails when the page is first activated.
        /// </summary>
        private readonly CopyDataManagementJobOptions m_copyOptions;

        private readonly string m_filenameExtension;

        private System.ComponentModel.IContainer components;

        protected DataRepositoryFilenameSelectionControl m_dataRepositoryFilenameSelectionControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Obsolete with error set to true, so any code calling it fails to compile. Here
        /// m_copyOptions and m_filenameExtension stay null.
        /// </summary>
        [Obsolete("Designer only", true)]
        public CopyDataRepositoryDestinationWizardControl()
        {
            this.InitializeComponent();
        }


        public CopyDataRepositoryDestinationWizardControl(CopyDataManagementJobOptions copyOptions, string filenameExtension, string filenameLabelText, string locationLabelText, string shortDescription) : base(shortDescription)
        {
            this.InitializeComponent();

            this.m_copyOptions = copyOptions;
            this.m_filenameExtension = filenameExtension;

            this.m_dataRepositoryFilenameSelectionControl.FilenameLabel = filenameLabelText;
            this.m_dataRepositoryFilenameSelectionControl.LocationLabel = locationLabelText;
            this.m_dataRepositoryFilenameSelectionControl.FilenameExtension = filenameExtension;

            // This is set before the handler is attached below, so it does not trigger name
            // generation; the first generated name appears on activation.
            this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxChecked = true;

            this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxCheckedChanged += this.OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged;
            this.m_dataRepositoryFilenameSelectionControl.ValidationErrors += this.OnDataRepositoryFilenameSelectionControlValidationErrors;
            this.m_dataRepositoryFilenameSelectionControl.ValidationWarnings += this.OnDataRepositoryFilenameSelectionControlValidationWarnings;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when [activated].
        /// This WizardUserControl is being activated via the "Next" button..
        /// </summary>
        /// <param name="e">The <see cref="WizardUserControlChangedEventArgs"/> that contains the event data.</param>
        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            // The control is filled from the options before the base activation runs.
            this.PopulateUserControlFromOptions();

            base.OnActivatedChanged(e);
        }

        /// <summary>
        /// This method is invoked by the wizard to verify if the wizard can move to the next page.
        /// </summary>
        /// <returns>
        /// True means you can move to the next page.
        /// </returns>
        public override bool OnValidated()
        {
            // Old error marks are cleared first, because the embedded control's validation can
            // raise new ones through ValidationErrors. The && means the embedded control is not
            // validated when the base check already fails.
            this.ClearErrors();

            return base.OnValidated() && this.m_dataRepositoryFilenameSelectionControl.OnValidated();
        }

        /// <summary>
        /// Called when [deactivated].
        /// This WizardUserControl is being deactivated via the "Next" button..
        /// </summary>
        /// <param name="e">The <see cref="WizardUserControlChangingEventArgs"/> that contains the event data.</param>
        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            // The options are updated before the base deactivation runs, so they hold the user's
            // choices by the time the page is left.
            this.PopulateOptionsFromUserControl();
            base.OnDeactivated(e);
        }

        /// <summary>
        /// Updates the UI visual to represent control state.
        /// </summary>
        protected override void UpdateControlState(object sender)
        {
            // Runs on control changes, so Next follows the current validity of the name and
            // location.
            this.AllowNext = this.OnValidated();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populates the user control from options.
        /// </summary>
        protected virtual void PopulateUserControlFromOptions()
        {
            // Location precedence: the saved destination folder first, else the source location,
            // else the control's text is left unchanged. Whitespace-only values count as empty.
            // Example: an empty folder with source location "C:\Data" shows "C:\Data".
            if (!string.IsNullOrWhiteSpace(this.m_copyOptions.DestinationOptions.DataRepositoryFolder))
            {
                this.m_dataRepositoryFilenameSelectionControl.LocationText = this.m_copyOptions.DestinationOptions.DataRepositoryFolder;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(this.m_copyOptions.SourceOptions.SourceLocation))
                {
                    this.m_dataRepositoryFilenameSelectionControl.LocationText = this.m_copyOptions.SourceOptions.SourceLocation;
                }
            }

            // Deactivate auto event in order to avoid resetting the file name when restoring it's checked value
            this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxCheckedChanged -= this.OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged;

            try
            {
                // A saved name is restored with auto unchecked. This uses IsNullOrEmpty rather
                // than IsNullOrWhiteSpace, so a whitespace-only saved name is restored as it is.
                if (!string.IsNullOrEmpty(this.m_copyOptions.DestinationOptions.DestinationDataRepositoryFilename))
                {
                    this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxChecked = false;
                    this.m_dataRepositoryFilenameSelectionControl.FilenameText = this.m_copyOptions.DestinationOptions.DestinationDataRepositoryFilename;
                }
                else
                {
                    this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxChecked = true;
                    // This is called directly because the handler is detached inside this block,
                    // so a new name is generated on each activation that has no saved name.
                    this.OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged(this, EventArgs.Empty);
                }
            }
            finally
            {
                // reactivate auto event
                this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxCheckedChanged += this.OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged;
            }

            // These two values are restored after the try block, so they are applied whichever
            // branch ran.
            this.m_dataRepositoryFilenameSelectionControl.UseBeginningOfRangeForPlaceHolder = this.m_copyOptions.DestinationOptions.UseBeginningOfRangeForPlaceHolder;
            this.m_dataRepositoryFilenameSelectionControl.OverwriteFilesCheckBoxChecked = this.m_copyOptions.DestinationOptions.OverwriteFiles;
        }

        /// <summary>
        /// Populates the options from user control.
        /// </summary>
        protected virtual void PopulateOptionsFromUserControl()
        {
            // we don't have to consider "DestinationOptions.AskToOverwriteFiles". It is never used, for destination must be an empty DR
            this.m_copyOptions.DestinationOptions.OverwriteFiles = this.m_dataRepositoryFilenameSelectionControl.OverwriteFilesCheckBoxChecked;

            this.m_copyOptions.DestinationOptions.DestinationDataRepositoryFilename = this.m_dataRepositoryFilenameSelectionControl.FilenameText;
            this.m_copyOptions.DestinationOptions.DataRepositoryFolder = this.m_dataRepositoryFilenameSelectionControl.LocationText;
            this.m_copyOptions.DestinationOptions.UseBeginningOfRangeForPlaceHolder = this.m_dataRepositoryFilenameSelectionControl.UseBeginningOfRangeForPlaceHolder;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Called when OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged.
        /// </summary>
        /// <param name="sender">
        /// The sender of the event.
        /// </param>
        /// <param name="e">
        /// The parameter is not used.
        /// </param>
        private void OnDataRepositoryFilenameSelectionControlCheckBoxAutoCheckedChanged(object sender, EventArgs e)
        {
            // This acts only when the box becomes checked; unchecking leaves the current text for
            // the user to edit. The extension is appended after the helper builds the base name
            // from the source identifier.
            if (this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxChecked)
            {
                // Do not use ".DataRepositoryAccess.CopyMoveDataRepositoryOptions.DestinationDataRepositoryFilename" because it might not be the file name of the source.
                this.m_dataRepositoryFilenameSelectionControl.FilenameText =
                    DataManagementHelper.BuildDataManagementOperationOutputFilename(
                        this.m_copyOptions.SourceOptions.SourceDataRepositoryIdentifier,
                        string.Empty,
                        string.Empty,
                        false,
                        null,
                        "DEST") + this.m_filenameExtension;
            }
        }

        /// <summary>
        /// Data is the message and Data2 the icon alignment. A sender that is not a Control, or
        /// null arguments, are ignored.
        /// </summary>
        private void OnDataRepositoryFilenameSelectionControlValidationErrors(object sender, ch.AlraBex.Lantaria.EventArgs<string, ErrorIconAlignment> e)
        {
            if (sender is Control control && e != null)
            {
                this.SetError(control, e.Data, e.Data2);
            }
        }

        /// <summary>
        /// Same as the error handler, but the mark is shown with the Warning error type.
        /// </summary>
        private void OnDataRepositoryFilenameSelectionControlValidationWarnings(object sender, ch.AlraBex.Lantaria.EventArgs<string, ErrorIconAlignment> e)
        {
            if (sender is Control control && e != null)
            {
                this.SetErrorMessageAndType(control, e.Data, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning, e.Data2);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor overrides these designer values: AutoCheckBoxChecked becomes true and
        /// FilenameExtension becomes the given extension.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dataRepositoryFilenameSelectionControl = new DataRepositoryFilenameSelectionControl();
            this.SuspendLayout();
            // 
            // m_dataRepositoryFilenameSelectionControl
            // 
            this.m_dataRepositoryFilenameSelectionControl.AutoCheckBoxChecked = false;
            this.m_dataRepositoryFilenameSelectionControl.Dock = DockStyle.Fill;
            this.m_dataRepositoryFilenameSelectionControl.FilenameExtension = null;
            this.m_dataRepositoryFilenameSelectionControl.FilenameText = "";
            this.m_dataRepositoryFilenameSelectionControl.Location = new System.Drawing.Point(0, 0);
            this.m_dataRepositoryFilenameSelectionControl.Name = nameof(this.m_dataRepositoryFilenameSelectionControl);
            this.m_dataRepositoryFilenameSelectionControl.Size = new System.Drawing.Size(687, 77);
            this.m_dataRepositoryFilenameSelectionControl.TabIndex = 0;
            // 
            // CopyDataRepositoryDestinationWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_dataRepositoryFilenameSelectionControl);
            this.Name = nameof(CopyDataRepositoryDestinationWizardControl);
            this.Size = new System.Drawing.Size(687, 77);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
