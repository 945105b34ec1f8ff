/*
 * Shows an export dialog whose state lives in its controls: the export panel holds the CSV, Excel,
 * WAV and image settings, and the lower table holds the path, new folder, prefix and view export
 * type. The constructor loads the view model's configuration into these controls, and each read of
 * ViewExportConfiguration builds a fresh snapshot back from them. Save runs the path and name
 * checks, then the panel checks, then an overwrite prompt for files already on disk, and closes
 * with OK only if all of them pass. The Save button's enabled state follows whether the view model
 * reports data to export.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public partial class ExportDialog : LantariaDialogBox
    {
        /// <summary>
        /// Supplies the stored configuration, the has-data test for the Save button and the
        /// per-document target files used by the overwrite prompt.
        /// </summary>
        private readonly ExportViewModel _exportViewModel;

        public ViewExportConfiguration ViewExportConfiguration
        {
            // Builds a new object on each read, so changes made to the returned object do not
            // reach the dialog unless it is assigned back.
            get => new ViewExportConfiguration(CsvExportConfiguration, ExcelExportConfiguration, WavExportConfiguration, ImagePlotExportConfiguration, ViewConfiguration) { ActiveDataExportType = ActiveDataExportType };
            set
            {
                // A null argument is rejected before any control is changed.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                CsvExportConfiguration = value.CsvExportConfiguration;
                ExcelExportConfiguration = value.ExcelExportConfiguration;
                WavExportConfiguration = value.WavExportConfiguration;
                ImagePlotExportConfiguration = value.ImagePlotExportConfiguration;

                ViewConfiguration = value.ViewConfiguration;

                ActiveDataExportType = value.ActiveDataExportType;
            }
        }

        public ExportType ActiveDataExportType
        {
            // Stored by the export panel; the dialog keeps no copy of its own.
            get => m_exportPanel.ActiveDataExportType;
            set => m_exportPanel.ActiveDataExportType = value;
        }

        public CsvExportConfiguration CsvExportConfiguration
        {
            get => m_exportPanel.CsvExportConfiguration;
            set
            {
                // Null is rejected here rather than handed on to the panel.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                m_exportPanel.CsvExportConfiguration = value;
            }
        }

        public WavExportConfiguration WavExportConfiguration
        {
            get => m_exportPanel.WavExportConfiguration;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                m_exportPanel.WavExportConfiguration = value;
            }
        }

        public ViewConfiguration ViewConfiguration
        {
            // Read fresh from the controls on every access; the cast needs the combo to hold a
            // value, which InitExportTypes ensures by selecting the first item.
            get => new ViewConfiguration
            {
                ExportPath = m_fileDirBrowser.SelectedPath, NewFolder = m_textEditNewFolder.Text,
                ViewExportType = (ViewExportType)m_comboBoxEditExportType.EditValue,
                FilenamePrefix = m_textEditPrefix.Text,
            };
            set
            {
                m_fileDirBrowser.SelectedPath = value.ExportPath;
                m_textEditNewFolder.Text = value.NewFolder;
                // Changing the combo value can raise its TextChanged event, which recomputes the
                // Save button state.
                m_comboBoxEditExportType.EditValue = value.ViewExportType;
                m_textEditPrefix.Text = value.FilenamePrefix;
            }
        }

        public ExcelExportConfiguration ExcelExportConfiguration
        {
            get => m_exportPanel.ExcelExportConfiguration;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                m_exportPanel.ExcelExportConfiguration = value;
            }
        }

        public ImagePlotExportConfiguration ImagePlotExportConfiguration
        {
            get => m_exportPanel.ImagePlotExportConfiguration;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                m_exportPanel.ImagePlotExportConfiguration = value;
            }
        }

        public ExportDialog(ExportViewModel exportViewModel)
        {
            // Stored before InitializeComponent and InitExportTypes, because selecting a combo
            // item raises TextChanged, whose handler calls UpdateControlStates and so uses the
            // view model.
            _exportViewModel = exportViewModel;
            InitializeComponent();
            InitExportTypes();

            // Throws ArgumentNullException if the view model has no configuration; otherwise fills
            // the panel and the lower controls.
            ViewExportConfiguration = exportViewModel.ExportConfiguration;

            // Each help label gets the system question icon scaled to 16 by 16 so it fits the
            // label's fixed 20 by 20 size; the tooltip texts come from the designer.
            m_labelControlLocationHelp.Appearance.Image =
                    SystemIcons.Question.ToBitmap()
                            .ResizeImage(16, 16);
            m_labelControlNewFolderHelp.Appearance.Image =
                    SystemIcons.Question.ToBitmap()
                            .ResizeImage(16, 16);
            m_labelControlPrefixHelp.Appearance.Image =
                    SystemIcons.Question.ToBitmap()
                            .ResizeImage(16, 16);
            // Sets the initial Save state only after every control holds the loaded configuration.
            UpdateControlStates();
        }

        private bool CanOverwriteFiles()
        {
            // Read once so the query below works from one snapshot of the controls.
            var viewExportConfiguration = ViewExportConfiguration;
            // Flattens every document's entries to their second item, a file path, and keeps only
            // the paths that already exist on disk.
            var existingFilesInfo = _exportViewModel.GetDocumentExportInfo(viewExportConfiguration)
                                                    .SelectMany(f => f.Value.Select(d => d.Item2))
                                                    .Where(File.Exists);

            // With no existing files there is nothing to confirm and the export may go ahead. If,
            // say, two target files exist, the question lists just their names joined by ", ",
            // such as "a.csv, b.csv", and only OK allows them to be overwritten.
            if (existingFilesInfo.Any())
            {
                return LantariaMessageBox.ShowQuestionOkCancel(title: Resources.ViexExport_ExistingFilesTitle,
                                                          message: string.Format(Resources.ViexExport_ExistingFilesText,
                                                                              string.Join(separator: ", ",
                                                                                          values: existingFilesInfo.Select(
                                                                                              Path.GetFileName)))) ==
                       DialogResult.OK;
            }

            return true;
        }

        private void InitExportTypes()
        {
            // BeginUpdate and EndUpdate batch the additions so the list refreshes once.
            var items = m_comboBoxEditExportType.Properties.Items;
            items.BeginUpdate();
            items.Add(new ImageComboBoxItem(ViewExportType.Data.ToText(),
                                            ViewExportType.Data));
            items.Add(new ImageComboBoxItem(ViewExportType.Data.ToText(),
                                            ViewExportType.Data));
            items.Add(new ImageComboBoxItem(ViewExportType.Data.ToText(), ViewExportType.Data));
            items.EndUpdate();

            // Selecting the first item gives EditValue a value before ViewConfiguration casts it.
            m_comboBoxEditExportType.SelectedIndex = 0;
        }

        private bool CheckErrors()
        {
            var hasCsvData = ViewConfiguration.ViewExportType == ViewExportType.Data ||
                             ViewConfiguration.ViewExportType == ViewExportType.Data;
            var hasExcelData = ViewConfiguration.ViewExportType == ViewExportType.Data ||
                               ViewConfiguration.ViewExportType == ViewExportType.Data;

            // Image settings are not checked here; data settings are checked only when the type
            // tests above match.
            var hasPanelErrors = m_exportPanel.CheckAllPanelErrors(checkImage: false, checkData: hasCsvData || hasExcelData);
            // CheckViewExportErrors comes first in the expression so it always runs and refreshes
            // its error texts, even when the panel check already failed.
            hasPanelErrors = CheckViewExportErrors() || hasPanelErrors;

            // Because of short-circuiting, the overwrite prompt appears only when no errors were
            // found; true means the dialog must stay open.
            return hasPanelErrors || !CanOverwriteFiles();
        }

        private void OnButtonSaveClick(object sender, EventArgs e)
        {
            // On errors or a declined overwrite the dialog stays open with its error texts shown.
            // Save has no DialogResult in the designer, so OK is set here before closing.
            if (!CheckErrors())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool CheckViewExportErrors()
        {
            // Each field either sets or clears its error text, so a message disappears once the
            // input is corrected and Save is clicked again.
            var hasErrors = false;
            // An empty path is an error and the browser shows the mandatory message.
            if (string.IsNullOrEmpty(ViewConfiguration.ExportPath))
            {
                hasErrors = true;
                m_fileDirBrowser.ErrorText = Resources.ViewExport_ExportPathMandatory;
            }
            else
            {
                m_fileDirBrowser.ErrorText = null;
            }

            var invalidFileNameChars = Path.GetInvalidFileNameChars();
            // An empty prefix is allowed; otherwise any character from
            // Path.GetInvalidFileNameChars makes it an error, and the message lists the whole
            // invalid set.
            if (!string.IsNullOrEmpty(ViewConfiguration.FilenamePrefix) && ViewConfiguration.FilenamePrefix.Any(fp => invalidFileNameChars.Contains(fp)))
            {
                hasErrors = true;
                m_textEditPrefix.ErrorText = string.Format(Resources.ViewExport_InvalidFileName, string.Join(", ", invalidFileNameChars));
            }
            else
            {
                m_textEditPrefix.ErrorText = null;
            }

            // The new folder follows the same rule as the prefix, with empty text allowed.
            if (!string.IsNullOrEmpty(ViewConfiguration.NewFolder) && ViewConfiguration.NewFolder.Any(fp => invalidFileNameChars.Contains(fp)))
            {
                hasErrors = true;
                m_textEditNewFolder.ErrorText = string.Format(Resources.ViewExport_InvalidFileName, string.Join(", ", invalidFileNameChars));
            }
            else
            {
                m_textEditNewFolder.ErrorText = null;
            }

            return hasErrors;
        }

        private void UpdateControlStates()
        {
            // Save is enabled only when the view model reports data to export for the current
            // configuration; edits to path, prefix or folder do not call this.
            m_buttonSave.Enabled = _exportViewModel.HasDataToExport(ViewExportConfiguration);
        }

        private void OnExportPanelDataSelectionChanged(object sender, EventArgs eventArgs)
        {
            // The data selected in the panel decides whether there is anything to export.
            UpdateControlStates();
        }

        private void OnExportTypeTextChanged(object sender, EventArgs e)
        {
            // UpdateControlStates rebuilds the configuration from the combo, so the Save state
            // follows the newly chosen type.
            ViewConfiguration.ViewExportType = (ViewExportType)m_comboBoxEditExportType.EditValue;
            UpdateControlStates();
        }

        /// <summary>
        /// The path is validated only when Save is clicked, not as it changes.
        /// </summary>
        private void OnSelectedPathChanged(Controls.FileDirBrowser sender, string newPath)
        {
            ViewConfiguration.ExportPath = newPath;
        }

        /// <summary>
        /// Prefix characters are likewise validated only on Save.
        /// </summary>
        private void OnPrefixTextChanged(object sender, EventArgs e)
        {
            ViewConfiguration.FilenamePrefix = m_textEditPrefix.Text;
        }

        private void OnFolderTextChanged(object sender, EventArgs e)
        {
            ViewConfiguration.NewFolder = m_textEditNewFolder.Text;
        }
    }
}
