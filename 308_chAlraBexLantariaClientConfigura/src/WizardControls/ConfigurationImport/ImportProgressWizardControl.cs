/*
 * Wizard page that runs a CSV configuration import asynchronously, shows its progress and then its
 * outcome. Each activation resets the page and starts the importer with a fresh cancellation
 * token. Importer events update the progress bar and, on completion, show an error or success
 * result, raise ImportCompleted and pulse the current node change. ImportCountSentenceBuilder
 * builds the count sentences from the importer's runtime type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public class ImportProgressWizardControl : WizardUserControl
    {
        #region private static final fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(34263));

        #endregion

        #region Contructor & finaliser

        public ImportProgressWizardControl(ImportActionDescriptor importActionDescriptor)
        {
            m_actionDescriptor = importActionDescriptor;

            InitializeComponent();

            ResetControl();
        }

        #endregion

        #region event handler

        /// <summary>
        /// Raised on every completion, whether cancelled, failed or successful, after the result is
        /// shown and before PulseCurrentNodeChange.
        /// </summary>
        public event EventHandler ImportCompleted;

        #endregion

        #region Overriden methods

        /// <summary>
        /// Every activation starts a new import. Coming from the options page relabels Next with
        /// the import text; arriving from any other page disables Finish.
        /// </summary>
        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            if (e.PrevUserControl != null && e.PrevUserControl is ImportOptionsWizardControl)
            {
                Dialog.NextText = Resources.WizardDialog_ImportText;
            }
            else
            {
                Dialog.FinishButton.Enabled = false;
            }
            ResetControl();
            ImportFile();
        }

        public override void OnWizardCanceled(CancelEventArgs e)
        {
            // Cancelling before the base handler signals the running import before the wizard
            // handles its own cancellation.
            Cancel();
            base.OnWizardCanceled(e);
        }

        #endregion

        public void Cancel()
        {
            // Null until the first import starts, so cancelling earlier does nothing.
            if (m_cancellationTokenSource != null)
            {
                m_cancellationTokenSource.Cancel();
            }
        }

        private void ResetControl()
        {
            // Back is always disabled here. The bar's 0 to 100 range matches the
            // ProgressPercentage values written in OnImportProgressChanged.
            AllowBack = false;

            ShortDescriptionText = Resources.ImportWizardPage_Description;
            Title = Resources.ImportWizardPage_Description;

            m_progressBarControlImport.Reset();
            m_progressBarControlImport.Properties.Minimum = 0;
            m_progressBarControlImport.Properties.Maximum = 100;
            m_progressBarControlImport.EditValue = m_progressBarControlImport.EditValue;
        }

        /// <summary>
        /// Shows the pre-import count sentence, hooks the importer's progress and completion events
        /// and creates a new token source. Refresh paints the label and the reset bar before the
        /// import call starts.
        /// </summary>
        private void ImportFile()
        {
            m_labelControlProgressText.Visible = true;
            m_labelControlProgressText.Text = ImportCountSentenceBuilder.BuildImportCountSentence(Resources.ImportWizardPage_Importing, m_actionDescriptor.ConfigurationCsvImporter, Resources.ThreeDots);
            m_actionDescriptor.ConfigurationCsvImporter.ImportCompleted += OnImportCompleted;
            m_actionDescriptor.ConfigurationCsvImporter.ProgressChanged += OnImportProgressChanged;

            m_cancellationTokenSource = new CancellationTokenSource();
            Refresh();

            m_actionDescriptor.ConfigurationCsvImporter.ImportFileAsync(m_cancellationTokenSource.Token);
        }

        private void OnImportProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_progressBarControlImport.EditValue = e.ProgressPercentage;
            // Update repaints the bar immediately instead of waiting for the next paint cycle.
            m_progressBarControlImport.Update();
        }

        /// <summary>
        /// Progress controls are hidden in every case. Only a run that was not cancelled shows a
        /// result: an error icon with a generic message, with the details sent to the log, or an
        /// information icon with the imported counts. A cancelled run shows no result.
        /// </summary>
        private void OnImportCompleted(object sender, EventArgs<RunWorkerCompletedEventArgs> e)
        {
            m_labelControlProgressText.Text = string.Empty;
            m_labelControlProgressText.Visible = false;
            m_progressBarControlImport.Visible = false;

            if (!e.Data.Cancelled)
            {
                if (e.Data.Error != null)
                {
                    _logger.Error(e.Data.Error);
                    m_pictureEditResultIcon.Image = SystemIcons.Error.ToBitmap();
                    m_pictureEditResultIcon.Visible = true;
                    m_labelControlResult.Text = Resources.ImportWizardPage_UnknownError;
                    m_labelControlResult.Visible = true;
                }
                else
                {
                    m_pictureEditResultIcon.Image = SystemIcons.Information.ToBitmap();
                    m_pictureEditResultIcon.Visible = true;
                    m_labelControlResult.Text = ImportCountSentenceBuilder.BuildImportCountSentence(Resources.ImportWizardPage_Imported, m_actionDescriptor.ConfigurationCsvImporter, string.Empty);
                    m_labelControlResult.Visible = true;
                }
            }

            if (ImportCompleted != null)
            {
                ImportCompleted(this, EventArgs.Empty);
            }

            m_actionDescriptor.PulseCurrentNodeChange();
        }

        #region Components

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Main layout: label in row 0, progress bar in row 1, result panel in row 2, with the last
        /// row taking the remaining height. The result panel gives the icon 40 px and a 10 px gap,
        /// and the label fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_progressBarControlImport = new ProgressBarControl();
            m_labelControlProgressText = new LabelControl();
            m_tableLayoutPanelResult = new TableLayoutPanel();
            m_pictureEditResultIcon = new PictureEdit();
            m_labelControlResult = new LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            m_progressBarControlImport.Properties.BeginInit();
            m_tableLayoutPanelResult.SuspendLayout();
            m_pictureEditResultIcon.Properties.BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_progressBarControlImport, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlProgressText, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelResult, 0, 2);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 4;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Size = new Size(540, 300);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_progressBarControlImport
            // 
            m_progressBarControlImport.Dock = DockStyle.Fill;
            m_progressBarControlImport.Location = new Point(3, 22);
            m_progressBarControlImport.Name = "m_progressBarControlImport";
            m_progressBarControlImport.Size = new Size(534, 18);
            m_progressBarControlImport.TabIndex = 0;
            // 
            // m_labelControlProgressText
            // 
            m_labelControlProgressText.Anchor = AnchorStyles.Left;
            m_labelControlProgressText.Location = new Point(3, 3);
            m_labelControlProgressText.Name = "m_labelControlProgressText";
            m_labelControlProgressText.Size = new Size(0, 13);
            m_labelControlProgressText.TabIndex = 1;
            // 
            // m_tableLayoutPanelResult
            // 
            m_tableLayoutPanelResult.AutoSize = true;
            m_tableLayoutPanelResult.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelResult.ColumnCount = 3;
            m_tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            m_tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            m_tableLayoutPanelResult.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelResult.Controls.Add(m_pictureEditResultIcon, 0, 0);
            m_tableLayoutPanelResult.Controls.Add(m_labelControlResult, 2, 0);
            m_tableLayoutPanelResult.Dock = DockStyle.Fill;
            m_tableLayoutPanelResult.Location = new Point(3, 46);
            m_tableLayoutPanelResult.Name = "m_tableLayoutPanelResult";
            m_tableLayoutPanelResult.RowCount = 1;
            m_tableLayoutPanelResult.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelResult.Size = new Size(534, 40);
            m_tableLayoutPanelResult.TabIndex = 3;
            // 
            // m_pictureEditResultIcon
            // 
            m_pictureEditResultIcon.Location = new Point(3, 3);
            m_pictureEditResultIcon.Name = "m_pictureEditResultIcon";
            m_pictureEditResultIcon.Properties.Appearance.BackColor = Color.Transparent;
            m_pictureEditResultIcon.Properties.Appearance.Options.UseBackColor = true;
            m_pictureEditResultIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_pictureEditResultIcon.Size = new Size(34, 34);
            m_pictureEditResultIcon.TabIndex = 2;
            m_pictureEditResultIcon.Visible = false;
            // 
            // m_labelControlResult
            // 
            m_labelControlResult.Anchor = AnchorStyles.Left;
            m_labelControlResult.Location = new Point(53, 13);
            m_labelControlResult.Name = "m_labelControlResult";
            m_labelControlResult.Size = new Size(0, 13);
            m_labelControlResult.TabIndex = 3;
            // 
            // ImportProgressWizardControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            LongDescriptionText = "";
            Name = "ImportProgressWizardControl";
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_progressBarControlImport.Properties.EndInit();
            m_tableLayoutPanelResult.ResumeLayout(false);
            m_tableLayoutPanelResult.PerformLayout();
            m_pictureEditResultIcon.Properties.EndInit();
            ResumeLayout(false);

        }

        private TableLayoutPanel m_tableLayoutPanelMain;
        private ProgressBarControl m_progressBarControlImport;
        private LabelControl m_labelControlProgressText;
        private PictureEdit m_pictureEditResultIcon;
        private TableLayoutPanel m_tableLayoutPanelResult;
        private LabelControl m_labelControlResult;
        #endregion

        /// <summary>
        /// Supplies the importer whose events drive this page and whose counts fill the sentences.
        /// </summary>
        private readonly ImportActionDescriptor m_actionDescriptor;
        /// <summary>
        /// Replaced by each ImportFile call and read by Cancel.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource;
    }

    /// <summary>
    /// Chooses an overload by the importer's runtime type. Only processing-block and states-group
    /// importers are handled; any other throws InvalidOperationException.
    /// </summary>
    internal static class ImportCountSentenceBuilder
    {
        public static string BuildImportCountSentence(string suffix, ConfigurationCsvImporter configurationCsvImporter, string postfix)
        {
            if (configurationCsvImporter is ProcessingBlockConfigurationCsvImporter processingBlockConfigurationCsvImporter)
            {
                return BuildImportCountSentence(suffix, processingBlockConfigurationCsvImporter, postfix);
            }
            if (configurationCsvImporter is StatesGroupConfigurationCsvImporter statesGroupConfigurationCsvImporter)
            {
                return BuildImportCountSentence(suffix, statesGroupConfigurationCsvImporter, postfix);
            }
            throw new InvalidOperationException();
        }
        private static string BuildImportCountSentence(string suffix, ProcessingBlockConfigurationCsvImporter configurationCsvImporter, string postfix)
        {
            // Each count is formatted with its resource template before both fill a five-slot
            // string-table format in order: suffix, first count, the localized word, second count,
            // postfix.
            string processingBlocksCount = string.Format(Resources.ImportValidationWizardPage_ProcessingBlocksCount, configurationCsvImporter.ProcessingBlocksCount);
            string dataEntitiesCount = string.Format(Resources.ImportValidationWizardPage_DataEntitiesCount, configurationCsvImporter.DataEntitiesCount);
            return string.Format(StringTable.Get(38946), new object[]
            {
                suffix,
                processingBlocksCount,
                Resources.Word_and,
                dataEntitiesCount,
                postfix
            });
        }
        private static string BuildImportCountSentence(string suffix, StatesGroupConfigurationCsvImporter configurationCsvImporter, string postfix)
        {
            // Same five-slot layout as the processing-block version, using states-group and
            // state-entity counts and its own format entry.
            string statesGroupsCount = string.Format(Resources.ImportValidationWizardPage_StatesGroupsCount, configurationCsvImporter.StatesGroupsCount);
            string stateEntitiesCount = string.Format(Resources.ImportValidationWizardPage_StateEntitiesCount, configurationCsvImporter.StateEntitiesCount);
            return string.Format(StringTable.Get(38917), new object[]
            {
                suffix,
                statesGroupsCount,
                Resources.Word_and,
                stateEntitiesCount,
                postfix
            });
        }
    }
}
