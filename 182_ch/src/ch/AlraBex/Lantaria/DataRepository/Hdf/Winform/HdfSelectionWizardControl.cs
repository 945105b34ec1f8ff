/*
 * Wizard page for choosing one or more HDF5 data repositories, built around an embedded
 * DataRepositorySelectionControl. Each time the page is activated, the grid is refilled with
 * identifiers from an .hdf5 scan and given the caller's UsedIdentifiers, so that property must be
 * set before activation. Selection changes in the grid only recompute AllowNext. When the user
 * moves forward or finishes, the page raises SelectionChanged and then runs IsValid, which checks
 * every selected file and cancels navigation on the first failing category.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataRepository.Winform;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWizard;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Winform
{
    using Resources = ch.AlraBex.Lantaria.DataRepository.Hdf.Winform.Properties.Resources;
    public partial class HdfSelectionWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// Passed as the limit to the join helpers that build the error texts in IsValid, so a long
        /// selection does not produce an unbounded message.
        /// </summary>
        private const int MAX_LISTED_FILES = 5;

        /// <summary>
        /// Raised only when the page is left or the wizard finishes, not on each grid click.
        /// </summary>
        public event EventHandler SelectionChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<HdfDataRepositoryIdentifier> SelectedIdentifiers
        {
            get
            {
                // Returns an empty array instead of null so callers can always enumerate, and
                // OfType drops any identifier that is not an HDF one.
                if (m_hdfSelectionControl.SelectedDataRepositoryIdentifiers == null)
                {
                    return new HdfDataRepositoryIdentifier[0];
                }
                return m_hdfSelectionControl.SelectedDataRepositoryIdentifiers.OfType<HdfDataRepositoryIdentifier>();
            }
        }

        /// <summary>
        /// Read only in OnActivatedChanged, so an assignment takes effect at the next activation.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<IDataRepositoryIdentifier> UsedIdentifiers { get; set; }

        #region Constructors

        /// <summary>
        /// Designer only constructor
        /// </summary>
        [Obsolete("Designer only", true)]
        public HdfSelectionWizardControl()
        {
        }

        /// <summary>
        /// A null multiselect keeps the designer value, which is true.
        /// </summary>
        public HdfSelectionWizardControl(string shortDescription, bool? multiselect = null)
        {
            InitializeComponent();

            ShortDescriptionText = shortDescription;
            if (multiselect.HasValue)
            {
                m_hdfSelectionControl.Multiselect = multiselect.Value;
            }
            m_hdfSelectionControl.OpenFileFilter = string.Format(Resources.HdfBrowserWizardControl_FileOpenFilter, "*" + ".hdf5");
            // Overrides the designer's false setting.
            m_hdfSelectionControl.GroupByDataSourceName = true;
            // The data source argument is ignored, so the identifier depends on the file name
            // alone.
            m_hdfSelectionControl.CreateDataRepositoryIdentifierFunc = (dataSource, fileName) => new HdfDataRepositoryIdentifier(fileName);
            m_hdfSelectionControl.SelectionChanged += OnHdfSelectionControlSelectionChanged;
            // A row double-click acts as confirmation and advances the wizard; see
            // OnHdfSelectionControlSelectionConfirmed.
            m_hdfSelectionControl.GridViewRowDoubleClick += OnHdfSelectionControlSelectionConfirmed;
            m_hdfSelectionControl.InvalidFileNameEntered += OnDataRepositorySelectionControlInvalidFileName;
        }
        #endregion

        #region Event Handling

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            m_hdfSelectionControl.UsedIdentifiers = UsedIdentifiers;
            // The list is rebuilt on every activation, so .hdf5 files that appeared in the
            // meantime are shown.
            m_hdfSelectionControl.DataRepositoryIdentifiers = HdfHelper.GetDataRepositoryIdentifiers("*" + ".hdf5");

            UpdateControlState(this);
        }

        public override bool OnValidated()
        {
            // Clears errors set through InvalidFileNameEntered so stale markers do not outlive a
            // new validation; && skips the inner control when base validation fails.
            ClearErrors();

            return base.OnValidated() && m_hdfSelectionControl.OnValidated();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);

            // Subscribers are notified before validation, so they hear about the selection even
            // when navigation is then cancelled.
            NotifySelectionChanged();

            // Only forward moves are checked; going back leaves the page even with an invalid
            // selection.
            if (e.Direction == Direction.Forward)
            {
                e.Cancel = !IsValid();
            }
        }

        public override void OnWizardFinished(WizardUserControlChangingEventArgs e)
        {
            base.OnWizardFinished(e);

            NotifySelectionChanged();

            e.Cancel = !IsValid();
        }

        protected override void UpdateControlState(object sender)
        {
            // Runs on every selection change, so Next is enabled only while the current selection
            // validates.
            AllowNext = OnValidated();
        }

        /// <summary>
        /// The reported categories are ranked missing, then unreadable, then without active
        /// configuration, and only the first non-empty one is shown. For example, with file A
        /// missing and B unreadable, only the not-found error appears and false is returned.
        /// </summary>
        private bool IsValid()
        {
            List<string> nonExistingFiles = new List<string>();
            List<string> unreadableFiles = new List<string>();
            List<string> notContainingActiveConfigurationFiles = new List<string>();

            // The wait form covers the file checks, and the finally block closes it even if a
            // check throws.
            SplashScreenManager.ShowDefaultWaitForm(string.Empty, "Processing HDF files, please wait...");
            try
            {
                foreach (HdfDataRepositoryIdentifier hdfIdentifier in SelectedIdentifiers)
                {
                    if (!File.Exists(hdfIdentifier.StartFilePath))
                    {
                        nonExistingFiles.Add(hdfIdentifier.DataRepositoryName);
                        // A missing file skips the remaining checks, but an unreadable file is
                        // still tested for an active configuration.
                        continue;
                    }

                    DataRepositoryIdentifierErrorInfos errorInfos;
                    if (!hdfIdentifier.IsDataRepositoryReadable(out errorInfos))
                    {
                        // Each entry is the repository name and the exception message on separate
                        // lines.
                        unreadableFiles.Add(string.Join(Environment.NewLine, hdfIdentifier.DataRepositoryName,
                            errorInfos.RaisedException.Message));
                    }

                    if (!hdfIdentifier.ContainsActiveConfiguration())
                    {
                        notContainingActiveConfigurationFiles.Add(hdfIdentifier.DataRepositoryName);
                    }
                }
            }
            finally
            {
                SplashScreenManager.CloseDefaultSplashScreen();
            }


            if (nonExistingFiles.Any())
            {
                // A single missing file gets a fixed message without its name, while several are
                // listed by name.
                LantariaMessageBox.ShowError(this, Dialog.Text,
                    nonExistingFiles.Count == 1
                        ? Resources.HdfSelectionWizardControl_DataRepositoryNotFound
                        : string.Format(Resources.HdfSelectionWizardControl_DataRepositoriesNotFound,
                            nonExistingFiles.JoinWithAndXMore(", ", MAX_LISTED_FILES)));
                return false;
            }

            if (unreadableFiles.Any())
            {
                LantariaMessageBox.ShowError(this, Dialog.Text,
                    (Resources.HdfSelectionWizardControl_DataRepositoriesNotReadableHeader + Environment.NewLine +
                     Environment.NewLine + unreadableFiles.JoinWithNewLineXMore(MAX_LISTED_FILES)));
                return false;
            }

            if (notContainingActiveConfigurationFiles.Any())
            {
                LantariaMessageBox.ShowError(this, Dialog.Text,
                    notContainingActiveConfigurationFiles.Count == 1
                        ? Resources.HdfSelectionWizardControl_DataRepositoryContainsNoActiveConfiguration + " " +
                          notContainingActiveConfigurationFiles[0]
                        : string.Format(Resources.HdfSelectionWizardControl_DataRepositoriesContainNoActiveConfiguration,
                            notContainingActiveConfigurationFiles.JoinWithAndXMore(", ", MAX_LISTED_FILES)));
                return false;
            }

            return true;
        }

        private void OnHdfSelectionControlSelectionChanged(object sender, EventArgs e)
        {
            UpdateControlState(sender);
        }

        /// <summary>
        /// Marks the control that raised the event with the given text and icon alignment; nothing
        /// happens if the sender is not a Control.
        /// </summary>
        private void OnDataRepositorySelectionControlInvalidFileName(object sender, EventArgs<string, ErrorIconAlignment> e)
        {
            Control control = sender as Control;
            if (control != null && e != null)
            {
                SetError(control, e.Data, e.Data2);
            }
        }

        private void OnHdfSelectionControlSelectionConfirmed(object sender, EventArgs e)
        {
            // Next takes precedence over Finish; if neither is visible, the double-click does
            // nothing.
            if (Dialog.NextButton.Visible)
            {
                Dialog.NextButton.PerformClick();
            }
            else if (Dialog.FinishButton.Visible)
            {
                Dialog.FinishButton.PerformClick();
            }
        }

        private void NotifySelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base class disposes the
            // control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
