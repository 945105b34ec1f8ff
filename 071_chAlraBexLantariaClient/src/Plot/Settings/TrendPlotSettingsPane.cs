/*
 * Edits the trend-plot settings singleton through four display check boxes, an x-axis quantity
 * combo box and a frequency curve-format combo box. The constructor builds the controls and fills
 * both combo boxes before any values are loaded, because loading selects items by looking up their
 * stored values. LoadValues copies settings into the controls, and ProcessChanges copies them back
 * and saves. CheckChanges refuses to continue while no display option is ticked, and CancelOption
 * discards edits by reloading from the singleton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Pane for trend plot settings
    /// </summary>
    public class TrendPlotSettingsPane : DesignableTrendPane
    {
        #region Id

        /// <summary>
        /// Gets a unique identifier that identifies this component
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override Guid Id
        {
            // A new Guid is built on each call, but it always has the same value, so equality
            // comparisons between calls hold.
            get { return new Guid("{395A4892-0EF0-4ef0-AE3D-D7F8B0D9C640}"); }
        }

        #endregion Id

        #region Properties

        /// <summary>
        /// The getter requires a selected item and casts that item's Value to CurveFormat. The
        /// setter selects the item whose value equals the given format. It throws
        /// InvalidOperationException when no such item exists, for example if
        /// FillCurveFrequencyFormatComboBox has not run yet.
        /// </summary>
        private CurveFormat CurveFrequencyFormat
        {
            get
            {
                return (CurveFormat)((ImageComboBoxItem)m_imageComboBoxEditCurveFrequencyFormat.SelectedItem).Value;
            }
            set
            {
                ImageComboBoxItem foundItem = this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Items.GetItem(value);
                if (foundItem == null)
                {
                    throw new InvalidOperationException("Unexpected CurveFormat");
                }
                m_imageComboBoxEditCurveFrequencyFormat.SelectedItem = foundItem;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TrendPlotSettingsPane()
        {
            // Must run first, because every later step touches controls created here.
            InitializeComponent();
            InitializeIcons();
            // The available x-axis types are read from the singleton once, here, so later changes
            // to that list do not reach this combo box.
            this.FillQuantityComboBox();
            this.FillCurveFrequencyFormatComboBox();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Loads the initial value.
        /// </summary>
        public override void LoadInitialValue()
        {
            LoadValues(TrendPlotSettings.Instance);
        }

        /// <summary>
        /// Processes the changes.
        /// </summary>
        public override void ProcessChanges()
        {
            ProcessChanges(TrendPlotSettings.Instance);
        }

        /// <summary>
        /// Occurs when the options are cancelled.
        /// </summary>
        public override void CancelOption()
        {
            // Reloading overwrites the controls with the stored values; the singleton itself is
            // untouched because ProcessChanges is not called.
            this.LoadInitialValue();
        }

        /// <summary>
        /// Occurs when the form is closing to check changes.
        /// </summary>
        /// <returns>
        ///   <see langword="true" /> to continue processing; otherwise, <see langword="false" />.
        /// </returns>
        public override bool CheckChanges()
        {
            // Inverts the error flag, so true means no dimension error and the caller may
            // continue.
            return (!this.CheckDimensionError());
        }

        /// <summary>
        /// Loads the values.
        /// </summary>
        /// <param name="trendPlotSettings">
        /// the trend the plot settings
        /// </param>
        public override void LoadValues(TrendPlotSettings trendPlotSettings)
        {
            // A null argument leaves every control as it was.
            if (trendPlotSettings == null)
            {
                return;
            }

            // General
            m_checkEditAmplitude.Checked = trendPlotSettings.DisplayAmplitude;
            m_checkEditPhase.Checked = trendPlotSettings.DisplayPhase;
            m_checkEditFrequency.Checked = trendPlotSettings.DisplayFrequency;
            m_checkEditMachineStates.Checked = trendPlotSettings.DisplayMachineStates;

            // X axis
            ImageComboBoxItem item = m_imageComboBoxEditQuantity.Properties.Items.GetItem(trendPlotSettings.XAxisDimensionType);
            // GetItem matches on the stored SeriesDimensionType object; if that type was not among
            // the items added at construction, item is null.
            m_imageComboBoxEditQuantity.SelectedItem = item;

            // Frequency curve format
            this.CurveFrequencyFormat = trendPlotSettings.CurveFrequencyFormat;
        }

        /// <summary>
        /// Processes the changes.
        /// </summary>
        /// <param name="trendPlotSettings">
        /// the trend plot settings
        /// </param>
        public override void ProcessChanges(TrendPlotSettings trendPlotSettings)
        {
            // A null argument leaves the settings untouched and skips Save.
            if (trendPlotSettings == null)
            {
                return;
            }

            // General
            trendPlotSettings.DisplayAmplitude = m_checkEditAmplitude.Checked;
            trendPlotSettings.DisplayPhase = m_checkEditPhase.Checked;
            trendPlotSettings.DisplayFrequency = m_checkEditFrequency.Checked;
            trendPlotSettings.DisplayMachineStates = m_checkEditMachineStates.Checked;

            // X axis?
            ImageComboBoxItem selectedComboBoxItem = m_imageComboBoxEditQuantity.SelectedItem as ImageComboBoxItem;
            // When nothing is selected, XAxisDimensionType keeps its previous value.
            if (selectedComboBoxItem != null)
            {
                // Item values are the SeriesDimensionType objects added by FillQuantityComboBox.
                SeriesDimensionType xAxisDimensionType = selectedComboBoxItem.Value as SeriesDimensionType;
                trendPlotSettings.XAxisDimensionType = xAxisDimensionType;
            }

            // Frequency curve format
            trendPlotSettings.CurveFrequencyFormat = this.CurveFrequencyFormat;

            // Runs only after every field has been assigned. If no curve format is selected, the
            // getter above throws first, so Save is not reached although the check-box fields were
            // already changed in memory.
            trendPlotSettings.Save();
        }

        /// <summary>
        /// Initializes the icons.
        /// </summary>
        private void InitializeIcons()
        {
            // Each icon label is checked for null. Each one gets its own bitmap of the system
            // question icon, resized to 16 by 16 pixels, so that its tooltip has something to
            // hover over.
            if (m_labelControlPhaseIcon != null)
            {
                m_labelControlPhaseIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }

            if (m_labelControlFrequencyIcon != null)
            {
                m_labelControlFrequencyIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }

            // This is the icon label beside the machine-states check box, not the check box
            // itself.
            if (m_labelControlMachineStates != null)
            {
                m_labelControlMachineStates.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }
        }

        /// <summary>
        /// Fills the quantity combo box.
        /// </summary>
        private void FillQuantityComboBox()
        {
            // Clearing first keeps repeated calls from duplicating items.
            m_imageComboBoxEditQuantity.Properties.Items.Clear();
            foreach (SeriesDimensionType dimensionType in TrendPlotSettings.Instance.AvailableXAxisDimensionTypes)
            {
                // The short name is shown, and the type object itself is stored as the value that
                // LoadValues and ProcessChanges match on.
                this.m_imageComboBoxEditQuantity.Properties.Items.Add(new ImageComboBoxItem(dimensionType.ShortName, dimensionType));
            }
        }

        /// <summary>
        /// fills the combo box to let the user select the curve format for frequencies
        /// </summary>
        private void FillCurveFrequencyFormatComboBox()
        {
            this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Items.Clear();
            // Adds one item per CurveFormat value, which is why the CurveFrequencyFormat setter
            // can find any valid format.
            foreach (CurveFormat format in Enum.GetValues(typeof(CurveFormat)))
            {
                this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Items.Add(new ImageComboBoxItem(format.ToLocalizedString(), format));
            }
        }

        /// <summary>
        /// Links the clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.
        /// </param>
        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Delegates to the inherited redirect toward the general plot settings pane.
            RedirectToGeneralSettingsPane();
        }

        /// <summary>
        /// Checks the dimension error.
        /// </summary>
        /// <returns>
        /// <c>true</c> if there is an error; <c>false</c> otherwise.
        /// </returns>
        private bool CheckDimensionError()
        {
            // Any single ticked box is enough. For example, with only Phase ticked the error text
            // is cleared and the result is false.
            if (m_checkEditMachineStates.Checked || m_checkEditAmplitude.Checked ||
                m_checkEditPhase.Checked || m_checkEditFrequency.Checked)
            {
                m_checkEditMachineStates.ErrorText = string.Empty;
                return false;
            }

            // The error text is always shown on the machine-states check box, whichever boxes are
            // involved. With all four unticked the result is true, so CheckChanges returns false.
            m_checkEditMachineStates.ErrorText = Resources.PlotProperties_Dimensions_NotSelected;
            return true;
        }

        #endregion Methods

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are disposed only on explicit disposal, and the base
            // class is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable

        #region form designer

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
        private TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.GroupControl m_groupControlXAxis;
        private TableLayoutPanel m_tableLayoutPanelGeneral;
        private TableLayoutPanel m_tableLayoutPanelXAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantity;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPhase;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFrequency;
        /// <summary>
        /// Icon label beside the Phase check box; it carries the phase tooltip and gets its image
        /// in InitializeIcons.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlPhaseIcon;
        private TableLayoutPanel m_tableLayoutPanelPhase;
        private TableLayoutPanel m_tableLayoutPanelFrequency;
        /// <summary>
        /// Icon label beside the Frequency check box; it carries the frequency tooltip and gets its
        /// image in InitializeIcons.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlFrequencyIcon;
        /// <summary>
        /// Items hold SeriesDimensionType values and are filled in the constructor, not by the
        /// designer.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantity;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAmplitude;
        private LinkLabel m_linkLabelCommonPlotSettings;
        private TableLayoutPanel m_tableLayoutPanelMachineStates;
        /// <summary>
        /// Besides its own setting, this check box also shows the dimension error text from
        /// CheckDimensionError.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit m_checkEditMachineStates;
        private DevExpress.XtraEditors.LabelControl m_labelControlMachineStates;
        private DevExpress.XtraEditors.GroupControl m_groupControlYAxisFrequencyFormat;
        private TableLayoutPanel m_tableLayoutPanelCurveFrequencyFormat;
        private DevExpress.XtraEditors.LabelControl m_labelCurveFrequencyFormat;
        /// <summary>
        /// Items hold CurveFormat values and are filled in the constructor, not by the designer.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditCurveFrequencyFormat;

        /// <summary>
        /// Creates and lays out the controls of this pane.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelMachineStates = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditMachineStates = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlMachineStates = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelPhase = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlPhaseIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelFrequency = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlFrequencyIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditFrequency = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlXAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelXAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantity = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantity = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_groupControlYAxisFrequencyFormat = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelCurveFrequencyFormat = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelCurveFrequencyFormat = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditCurveFrequencyFormat = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.m_tableLayoutPanelGeneral.SuspendLayout();
            this.m_tableLayoutPanelMachineStates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineStates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAmplitude.Properties)).BeginInit();
            this.m_tableLayoutPanelPhase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditPhase.Properties)).BeginInit();
            this.m_tableLayoutPanelFrequency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFrequency.Properties)).BeginInit();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).BeginInit();
            this.m_groupControlXAxis.SuspendLayout();
            this.m_tableLayoutPanelXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlYAxisFrequencyFormat)).BeginInit();
            this.m_groupControlYAxisFrequencyFormat.SuspendLayout();
            this.m_tableLayoutPanelCurveFrequencyFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditCurveFrequencyFormat.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_groupControlGeneral
            // 
            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.m_tableLayoutPanelGeneral);
            this.m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlGeneral.Name = "m_groupControlGeneral";
            this.m_groupControlGeneral.Size = new System.Drawing.Size(507, 122);
            this.m_groupControlGeneral.TabIndex = 0;
            this.m_groupControlGeneral.Text = "General";
            // 
            // m_tableLayoutPanelGeneral
            // 
            this.m_tableLayoutPanelGeneral.AutoSize = true;
            this.m_tableLayoutPanelGeneral.ColumnCount = 2;
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelMachineStates, 0, 0);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_checkEditAmplitude, 0, 1);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelPhase, 0, 2);
            this.m_tableLayoutPanelGeneral.Controls.Add(this.m_tableLayoutPanelFrequency, 0, 3);
            this.m_tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            this.m_tableLayoutPanelGeneral.RowCount = 4;
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(503, 100);
            this.m_tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // m_tableLayoutPanelMachineStates
            // 
            this.m_tableLayoutPanelMachineStates.AutoSize = true;
            this.m_tableLayoutPanelMachineStates.ColumnCount = 2;
            this.m_tableLayoutPanelMachineStates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMachineStates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMachineStates.Controls.Add(this.m_checkEditMachineStates, 0, 0);
            this.m_tableLayoutPanelMachineStates.Controls.Add(this.m_labelControlMachineStates, 1, 0);
            this.m_tableLayoutPanelMachineStates.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelMachineStates.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMachineStates.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMachineStates.Name = "m_tableLayoutPanelMachineStates";
            this.m_tableLayoutPanelMachineStates.RowCount = 1;
            this.m_tableLayoutPanelMachineStates.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMachineStates.Size = new System.Drawing.Size(139, 25);
            this.m_tableLayoutPanelMachineStates.TabIndex = 6;
            // 
            // m_checkEditMachineStates
            // 
            this.m_checkEditMachineStates.AutoSizeInLayoutControl = true;
            this.m_checkEditMachineStates.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_checkEditMachineStates.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditMachineStates.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditMachineStates.Name = "m_checkEditMachineStates";
            this.m_checkEditMachineStates.Properties.AutoWidth = true;
            this.m_checkEditMachineStates.Properties.Caption = "Machine States";
            this.m_checkEditMachineStates.Size = new System.Drawing.Size(94, 19);
            this.m_checkEditMachineStates.TabIndex = 1;
            // 
            // m_labelControlMachineStates
            // 
            this.m_labelControlMachineStates.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlMachineStates.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlMachineStates.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelControlMachineStates.Location = new System.Drawing.Point(97, 3);
            this.m_labelControlMachineStates.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlMachineStates.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlMachineStates.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlMachineStates.Name = "m_labelControlMachineStates";
            this.m_labelControlMachineStates.Size = new System.Drawing.Size(20, 19);
            this.m_labelControlMachineStates.TabIndex = 44;
            this.m_labelControlMachineStates.ToolTip = "[if show values from lower limit to upper limit without out of tolerance.] [if de" +
    "activate all histograms are displayed.]";
            // 
            // m_checkEditAmplitude
            // 
            this.m_checkEditAmplitude.AutoSizeInLayoutControl = true;
            this.m_checkEditAmplitude.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_checkEditAmplitude.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditAmplitude.Name = "m_checkEditAmplitude";
            this.m_checkEditAmplitude.Properties.AutoWidth = true;
            this.m_checkEditAmplitude.Properties.Caption = "Amplitude";
            this.m_checkEditAmplitude.Size = new System.Drawing.Size(133, 19);
            this.m_checkEditAmplitude.TabIndex = 5;
            // 
            // m_tableLayoutPanelPhase
            // 
            this.m_tableLayoutPanelPhase.AutoSize = true;
            this.m_tableLayoutPanelPhase.ColumnCount = 2;
            this.m_tableLayoutPanelPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelPhase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelPhase.Controls.Add(this.m_checkEditPhase, 0, 0);
            this.m_tableLayoutPanelPhase.Controls.Add(this.m_labelControlPhaseIcon, 1, 0);
            this.m_tableLayoutPanelPhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelPhase.Location = new System.Drawing.Point(0, 50);
            this.m_tableLayoutPanelPhase.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelPhase.Name = "m_tableLayoutPanelPhase";
            this.m_tableLayoutPanelPhase.RowCount = 1;
            this.m_tableLayoutPanelPhase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelPhase.Size = new System.Drawing.Size(139, 25);
            this.m_tableLayoutPanelPhase.TabIndex = 3;
            // 
            // m_checkEditPhase
            // 
            this.m_checkEditPhase.AutoSizeInLayoutControl = true;
            this.m_checkEditPhase.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_checkEditPhase.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditPhase.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditPhase.Name = "m_checkEditPhase";
            this.m_checkEditPhase.Properties.AutoWidth = true;
            this.m_checkEditPhase.Properties.Caption = "Phase";
            this.m_checkEditPhase.Size = new System.Drawing.Size(115, 19);
            this.m_checkEditPhase.TabIndex = 1;
            // 
            // m_labelControlPhaseIcon
            // 
            this.m_labelControlPhaseIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlPhaseIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlPhaseIcon.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelControlPhaseIcon.Location = new System.Drawing.Point(118, 3);
            this.m_labelControlPhaseIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlPhaseIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlPhaseIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlPhaseIcon.Name = "m_labelControlPhaseIcon";
            this.m_labelControlPhaseIcon.Size = new System.Drawing.Size(18, 19);
            this.m_labelControlPhaseIcon.TabIndex = 44;
            this.m_labelControlPhaseIcon.ToolTip = "[The phase is the angle measured with respect to the tacho (reference signal).] [" +
    "The phase is displayed when a tacho is defined.]";
            // 
            // m_tableLayoutPanelFrequency
            // 
            this.m_tableLayoutPanelFrequency.AutoSize = true;
            this.m_tableLayoutPanelFrequency.ColumnCount = 2;
            this.m_tableLayoutPanelFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelFrequency.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelFrequency.Controls.Add(this.m_labelControlFrequencyIcon, 1, 0);
            this.m_tableLayoutPanelFrequency.Controls.Add(this.m_checkEditFrequency, 0, 0);
            this.m_tableLayoutPanelFrequency.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelFrequency.Location = new System.Drawing.Point(0, 75);
            this.m_tableLayoutPanelFrequency.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelFrequency.Name = "m_tableLayoutPanelFrequency";
            this.m_tableLayoutPanelFrequency.RowCount = 1;
            this.m_tableLayoutPanelFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelFrequency.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelFrequency.Size = new System.Drawing.Size(139, 25);
            this.m_tableLayoutPanelFrequency.TabIndex = 4;
            // 
            // m_labelControlFrequencyIcon
            // 
            this.m_labelControlFrequencyIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlFrequencyIcon.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_labelControlFrequencyIcon.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_labelControlFrequencyIcon.Location = new System.Drawing.Point(76, 3);
            this.m_labelControlFrequencyIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlFrequencyIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlFrequencyIcon.MinimumSize = new System.Drawing.Size(18, 18);
            this.m_labelControlFrequencyIcon.Name = "m_labelControlFrequencyIcon";
            this.m_labelControlFrequencyIcon.Size = new System.Drawing.Size(20, 19);
            this.m_labelControlFrequencyIcon.TabIndex = 45;
            this.m_labelControlFrequencyIcon.ToolTip = "[Displays the frequency of the primary quantity with a fixed line in displacement" +
    " plots.]";
            // 
            // m_checkEditFrequency
            // 
            this.m_checkEditFrequency.AutoSizeInLayoutControl = true;
            this.m_checkEditFrequency.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_checkEditFrequency.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditFrequency.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditFrequency.Name = "m_checkEditFrequency";
            this.m_checkEditFrequency.Properties.AutoWidth = true;
            this.m_checkEditFrequency.Properties.Caption = "Frequency";
            this.m_checkEditFrequency.Size = new System.Drawing.Size(73, 19);
            this.m_checkEditFrequency.TabIndex = 2;
            // 
            // m_tableLayoutPanelBase
            // 
            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlXAxis, 0, 1);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlYAxisFrequencyFormat, 0, 2);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 3);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            this.m_tableLayoutPanelBase.RowCount = 5;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(513, 380);
            this.m_tableLayoutPanelBase.TabIndex = 1;
            // 
            // m_groupControlXAxis
            // 
            this.m_groupControlXAxis.AutoSize = true;
            this.m_groupControlXAxis.Controls.Add(this.m_tableLayoutPanelXAxis);
            this.m_groupControlXAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupControlXAxis.Location = new System.Drawing.Point(3, 131);
            this.m_groupControlXAxis.Name = "m_groupControlXAxis";
            this.m_groupControlXAxis.Size = new System.Drawing.Size(507, 48);
            this.m_groupControlXAxis.TabIndex = 1;
            this.m_groupControlXAxis.Text = "X axis";
            // 
            // m_tableLayoutPanelXAxis
            // 
            this.m_tableLayoutPanelXAxis.AutoSize = true;
            this.m_tableLayoutPanelXAxis.ColumnCount = 3;
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_labelControlQuantity, 0, 0);
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_imageComboBoxEditQuantity, 1, 0);
            this.m_tableLayoutPanelXAxis.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelXAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelXAxis.Name = "m_tableLayoutPanelXAxis";
            this.m_tableLayoutPanelXAxis.RowCount = 1;
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelXAxis.Size = new System.Drawing.Size(503, 26);
            this.m_tableLayoutPanelXAxis.TabIndex = 0;
            // 
            // m_labelControlQuantity
            // 
            this.m_labelControlQuantity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantity.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantity.Name = "m_labelControlQuantity";
            this.m_labelControlQuantity.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantity.TabIndex = 1;
            this.m_labelControlQuantity.Text = "Quantity:";
            // 
            // m_imageComboBoxEditQuantity
            // 
            this.m_imageComboBoxEditQuantity.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_imageComboBoxEditQuantity.Location = new System.Drawing.Point(63, 3);
            this.m_imageComboBoxEditQuantity.Name = "m_imageComboBoxEditQuantity";
            this.m_imageComboBoxEditQuantity.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_imageComboBoxEditQuantity.Properties.Appearance.Options.UseBackColor = true;
            this.m_imageComboBoxEditQuantity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantity.Size = new System.Drawing.Size(98, 20);
            this.m_imageComboBoxEditQuantity.TabIndex = 2;
            // 
            // m_groupControlYAxisFrequencyFormat
            // 
            this.m_groupControlYAxisFrequencyFormat.AutoSize = true;
            this.m_groupControlYAxisFrequencyFormat.Controls.Add(this.m_tableLayoutPanelCurveFrequencyFormat);
            this.m_groupControlYAxisFrequencyFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_groupControlYAxisFrequencyFormat.Location = new System.Drawing.Point(3, 185);
            this.m_groupControlYAxisFrequencyFormat.Name = "m_groupControlYAxisFrequencyFormat";
            this.m_groupControlYAxisFrequencyFormat.Size = new System.Drawing.Size(507, 48);
            this.m_groupControlYAxisFrequencyFormat.TabIndex = 3;
            this.m_groupControlYAxisFrequencyFormat.Text = "Frequencies";
            // 
            // m_tableLayoutPanelCurveFrequencyFormat
            // 
            this.m_tableLayoutPanelCurveFrequencyFormat.AutoSize = true;
            this.m_tableLayoutPanelCurveFrequencyFormat.ColumnCount = 3;
            this.m_tableLayoutPanelCurveFrequencyFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.m_tableLayoutPanelCurveFrequencyFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelCurveFrequencyFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelCurveFrequencyFormat.Controls.Add(this.m_labelCurveFrequencyFormat, 0, 0);
            this.m_tableLayoutPanelCurveFrequencyFormat.Controls.Add(this.m_imageComboBoxEditCurveFrequencyFormat, 1, 0);
            this.m_tableLayoutPanelCurveFrequencyFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutPanelCurveFrequencyFormat.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelCurveFrequencyFormat.Name = "m_tableLayoutPanelCurveFrequencyFormat";
            this.m_tableLayoutPanelCurveFrequencyFormat.RowCount = 1;
            this.m_tableLayoutPanelCurveFrequencyFormat.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelCurveFrequencyFormat.Size = new System.Drawing.Size(503, 26);
            this.m_tableLayoutPanelCurveFrequencyFormat.TabIndex = 0;
            // 
            // m_labelCurveFrequencyFormat
            // 
            this.m_labelCurveFrequencyFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelCurveFrequencyFormat.Location = new System.Drawing.Point(3, 6);
            this.m_labelCurveFrequencyFormat.Name = "m_labelCurveFrequencyFormat";
            this.m_labelCurveFrequencyFormat.Size = new System.Drawing.Size(36, 13);
            this.m_labelCurveFrequencyFormat.TabIndex = 1;
            this.m_labelCurveFrequencyFormat.Text = "Format:";
            // 
            // m_imageComboBoxEditCurveFrequencyFormat
            // 
            this.m_imageComboBoxEditCurveFrequencyFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_imageComboBoxEditCurveFrequencyFormat.Location = new System.Drawing.Point(63, 3);
            this.m_imageComboBoxEditCurveFrequencyFormat.Name = "m_imageComboBoxEditCurveFrequencyFormat";
            this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Appearance.Options.UseBackColor = true;
            this.m_imageComboBoxEditCurveFrequencyFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditCurveFrequencyFormat.Size = new System.Drawing.Size(98, 20);
            this.m_imageComboBoxEditCurveFrequencyFormat.TabIndex = 2;
            // 
            // m_linkLabelCommonPlotSettings
            // 
            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 239);
            this.m_linkLabelCommonPlotSettings.Name = "m_linkLabelCommonPlotSettings";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 2;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "Common plot settings";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);
            // 
            // TrendPlotSettingsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "Plot Properties";
            this.Name = "TrendPlotSettingsPane";
            this.SettingsItemName = "Trend Plot";
            this.Size = new System.Drawing.Size(523, 390);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.m_tableLayoutPanelGeneral.ResumeLayout(false);
            this.m_tableLayoutPanelGeneral.PerformLayout();
            this.m_tableLayoutPanelMachineStates.ResumeLayout(false);
            this.m_tableLayoutPanelMachineStates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditMachineStates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAmplitude.Properties)).EndInit();
            this.m_tableLayoutPanelPhase.ResumeLayout(false);
            this.m_tableLayoutPanelPhase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditPhase.Properties)).EndInit();
            this.m_tableLayoutPanelFrequency.ResumeLayout(false);
            this.m_tableLayoutPanelFrequency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditFrequency.Properties)).EndInit();
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).EndInit();
            this.m_groupControlXAxis.ResumeLayout(false);
            this.m_groupControlXAxis.PerformLayout();
            this.m_tableLayoutPanelXAxis.ResumeLayout(false);
            this.m_tableLayoutPanelXAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlYAxisFrequencyFormat)).EndInit();
            this.m_groupControlYAxisFrequencyFormat.ResumeLayout(false);
            this.m_groupControlYAxisFrequencyFormat.PerformLayout();
            this.m_tableLayoutPanelCurveFrequencyFormat.ResumeLayout(false);
            this.m_tableLayoutPanelCurveFrequencyFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditCurveFrequencyFormat.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
