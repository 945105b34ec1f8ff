/*
 * Runs the CSV import-file validation as one wizard page and shows its outcome. Each time the page
 * is activated, it sets the Next button text, clears the page and starts asynchronous validation
 * on the importer taken from the action descriptor. Progress and completion events from that
 * importer update the bar and the result list. Back and Next stay disabled until validation
 * completes, and deactivating the page removes the handlers again. Cancelling the wizard cancels
 * the token handed to the running validation.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    public partial class ImportFeedbackWizardControl : WizardUserControl
    {
        /// <summary>
        /// Only used to record the exception of a failed validation run.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ImportFeedbackWizardControl).FullName);

        /// <summary>
        /// Supplies the CSV importer whose validation this page starts, listens to and reads
        /// results from.
        /// </summary>
        private readonly ImportActionDescriptor m_actionDescriptor;

        // keep reference to the cancellationTokenSource to be able to use it in the Cancel() method
        private CancellationTokenSource m_cancellationTokenSource;

        public ImportFeedbackWizardControl(ImportActionDescriptor actionDescriptor)
        {
            this.m_actionDescriptor = actionDescriptor;

            this.InitializeComponent();

            // Must follow InitializeComponent because ResetControl touches the designer-created
            // controls.
            this.ResetControl();
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // Coming from the options page, Next reads as the import action; otherwise the default
            // Next text is restored unless the activated control is the progress page.
            if (e.PrevUserControl != null && e.PrevUserControl is ImportOptionsWizardControl)
            {
                Dialog.NextText = Properties.Resources.WizardDialog_ImportText;
            }
            else if (!(e.UserControl is ImportProgressWizardControl))
            {
                Dialog.NextText = Properties.Resources.WizardDialog_NextButtonText;
            }

            // Every activation clears the previous result before validating again, so results are
            // never shown from an earlier file.
            this.ResetControl();

            this.ValidateImportFile();
        }

        public override void OnWizardCanceled(CancelEventArgs e)
        {
            // The running validation is cancelled before the base handler processes the wizard
            // cancellation.
            this.Cancel();

            base.OnWizardCanceled(e);
        }

        /// <summary>
        /// Does nothing before the first validation; afterwards it cancels the token source created
        /// by the most recent ValidateImportFile call.
        /// </summary>
        public void Cancel()
        {
            // if a validation or import task is running, cancel it
            if (this.m_cancellationTokenSource != null)
            {
                this.m_cancellationTokenSource.Cancel();
            }
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);

            this.ResetControl();

            // Pairs with the subscriptions in ValidateImportFile so a later activation does not
            // add a second handler on top of this one.
            this.m_actionDescriptor.ConfigurationCsvImporter.ProgressChanged -= this.OnProgressChanged;
            this.m_actionDescriptor.ConfigurationCsvImporter.ValidationCompleted -= this.OnValidationCompleted;
        }

        private void ResetControl()
        {
            this.m_progressBarControlValidation.Reset();
            // The 0 to 100 range matches ProgressPercentage, so a reported 45 fills the bar to 45
            // percent.
            this.m_progressBarControlValidation.Properties.Minimum = 0;
            this.m_progressBarControlValidation.Properties.Maximum = 100;
            this.m_progressBarControlValidation.EditValue = this.m_progressBarControlValidation.Properties.Minimum;

            this.m_progressBarControlValidation.Visible = false;
            this.m_labelControlProgressText.Visible = false;
            this.m_resultControl.Visible = false;

            this.m_resultControl.Description = string.Empty;
            this.m_resultControl.Items = Array.Empty<CsvResultInfo>();
        }

        private void ValidateImportFile()
        {
            // Both buttons stay locked until OnValidationCompleted runs; after a cancelled run
            // only Back is re-enabled.
            base.AllowNext = false;
            base.AllowBack = false;

            this.m_progressBarControlValidation.Visible = true;
            this.m_labelControlProgressText.Visible = true;
            this.m_labelControlProgressText.Text = Properties.Resources.ImportValidationWizardPage_ValidationProgressText;

            this.m_actionDescriptor.ConfigurationCsvImporter.ValidationCompleted += this.OnValidationCompleted;
            this.m_actionDescriptor.ConfigurationCsvImporter.ProgressChanged += this.OnProgressChanged;

            // A fresh source per run lets Cancel target only the current validation.
            this.m_cancellationTokenSource = new CancellationTokenSource();

            // start validation asynchronously
            this.m_actionDescriptor.ConfigurationCsvImporter.ValidateFileAsync(this.m_cancellationTokenSource.Token);
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
        {
            this.m_progressBarControlValidation.EditValue = progressChangedEventArgs.ProgressPercentage;
            // Forces an immediate repaint so the bar advances while events arrive in quick
            // succession.
            this.m_progressBarControlValidation.Update();
        }

        private void OnValidationCompleted(object sender, EventArgs<RunWorkerCompletedEventArgs> runWorkerCompletedEventArgs)
        {
            this.m_resultControl.Visible = true;
            this.m_progressBarControlValidation.Visible = false;
            this.m_labelControlProgressText.Visible = false;

            // Back is always re-enabled, but Next stays false on error, cancellation or any
            // validation error item.
            base.AllowBack = true;

			if (runWorkerCompletedEventArgs.Data.Error != null)
			{
                _logger.Error(runWorkerCompletedEventArgs.Data.Error);
                this.m_resultControl.Description = Properties.Resources.ImportValidationWizardPage_UnknownErrorDescription;
				this.m_resultControl.Items = new[] { new CsvResultInfo(Properties.Resources.ImportValidationWizardPage_UnknownError, Result.Error, lineNumber: null) };
			}
			else if (runWorkerCompletedEventArgs.Data.Cancelled == false)
            {
                // The count sentence is appended only to the warning and success descriptions.
                var importCountSentence = ImportCountSentenceBuilder.BuildImportCountSentence(
                    string.Empty, this.m_actionDescriptor.ConfigurationCsvImporter, Properties.Resources.ImportValidationWizardPage_WereDetected);

                // Results are sorted by descending Result value, then by line number within each
                // result.
                this.m_resultControl.Items = this.m_actionDescriptor.ConfigurationCsvImporter.ValidationResults
                    .OrderByDescending(ri => ri.Result)
                    .ThenBy(ri => ri.LineNumber);

                // Any error blocks Next even if warnings are also present.
                if (this.m_actionDescriptor.ConfigurationCsvImporter.ValidationResults.Any(r => r.Result == Result.Error))
                {
                    this.m_resultControl.Description = Properties.Resources.ImportValidationWizardPage_ProblemsFound;
                    base.AllowNext = false;
                }
                else if (this.m_actionDescriptor.ConfigurationCsvImporter.ValidationResults.Any(r => r.Result == Result.Warning))
                {
                    this.m_resultControl.Description = $"{Properties.Resources.ImportValidationWizardPage_WarningsFound}{importCountSentence}";
                    base.AllowNext = true;
                }
                else
                {
                    this.m_resultControl.Description = $"{Properties.Resources.ImportValidationWizardPage_Success}{importCountSentence}";
                    base.AllowNext = true;
                }
            }
        }
    }
}
