/*
 * Edits the spectrogram plot settings singleton: the axis combo boxes are filled from the
 * singleton's available dimension types, LoadValues copies stored values into the controls, and
 * ProcessChanges copies them back and saves. It also keeps a reference to the general plot
 * settings pane and listens to its PropertyChanged event, so the projections checkbox follows that
 * pane's main cursor state. The subscription is made in the constructor and removed in Dispose.
 * CancelOption simply reloads from the singleton, so edits that were not applied are discarded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class SpectrogramPlotSettingsPane : DesignableSpectrogramPane
    {
        #region Fields

        /// <summary>
        /// Comes from an `as` cast, so it is null when the settings manager returns no
        /// GeneralPlotSettingsPane; the register and unregister methods check for that.
        /// </summary>
        private readonly GeneralPlotSettingsPane m_generalPlotSettingsPane;

        #endregion Fields

        #region Constructors

        public SpectrogramPlotSettingsPane()
        {
            // Must run first, because the icon and combo box setup below work on the controls
            // created here.
            InitializeComponent();

            this.InitializeIcons();

            FillQuantityComboBoxes();

            m_generalPlotSettingsPane = ch.AlraBex.Lantaria.Controls.SettingsPanes.LantariaGuiSettingsManager.GetSettingsItemPaneBase(GeneralPlotSettingsPane.PaneId) as GeneralPlotSettingsPane;
            // The handler stays attached for the lifetime of this pane and is removed in Dispose.
            RegisterGeneralPlotSettingsEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches before base disposal so the general pane's event no longer holds a delegate
            // pointing at this disposed pane.
            UnregisterGeneralPlotSettingsEvents();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructors

        #region Properties

        private const string UidPane = "62920fb8-3730-4f64-93af-059b9a12c2f8";

        [Browsable(false)]
        public override Guid Id => new(UidPane);

        #endregion Properties

        #region Methods

        public override void LoadInitialValue()
        {
            LoadValues(LantariaSingletonSettingsBase<SpectrogramPlotSettings>.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(LantariaSingletonSettingsBase<SpectrogramPlotSettings>.Instance);
        }

        public override void CancelOption()
        {
            // Re-reading the singleton overwrites the controls; the singleton changes only in
            // ProcessChanges, so cancelled edits are lost.
            LoadInitialValue();
        }

        /// <summary>
        /// Loads setting values from the provided <see cref="SpectrogramPlotSettings"/>.
        /// </summary>
        /// <param name="spectrogramPlotSettings">The <see cref="SpectrogramPlotSettings"/> to get the values from.</param>
        public override void LoadValues(SpectrogramPlotSettings spectrogramPlotSettings)
        {
            // A null argument leaves every control as it was.
            if (spectrogramPlotSettings is null)
            {
                return;
            }

            m_checkEditProjections.Checked = spectrogramPlotSettings.DisplayProjections;

            // The lookup matches on item value; this works because FillQuantityComboBoxes stores
            // the SeriesDimensionType object itself as each item's Value.
            ImageComboBoxItem imageComboBoxitem = m_imageComboBoxEditQuantityXAxis.Properties.Items.GetItem(spectrogramPlotSettings.XAxisDimensionType);
            m_imageComboBoxEditQuantityXAxis.SelectedItem = imageComboBoxitem;

            imageComboBoxitem = m_imageComboBoxEditQuantityYAxis.Properties.Items.GetItem(spectrogramPlotSettings.YAxisDimensionType);
            m_imageComboBoxEditQuantityYAxis.SelectedItem = imageComboBoxitem;

            m_checkEditDecibelColour.Checked = spectrogramPlotSettings.DisplayLogColourScale;

            // Runs last so the projections checkbox's enabled state comes from the general pane,
            // not from the loaded value.
            UpdateProjectionsEnabledState();
        }

        /// <summary>
        /// Sets values to provided <see cref="SpectrogramPlotSettings"/> according to current settings.
        /// </summary>
        /// <param name="spectrogramPlotSettings">The <see cref="SpectrogramPlotSettings"/> to set.</param>
        public override void ProcessChanges(SpectrogramPlotSettings spectrogramPlotSettings)
        {
            if (spectrogramPlotSettings is null)
            {
                return;
            }

            spectrogramPlotSettings.DisplayProjections = m_checkEditProjections.Checked;

            // When nothing is selected, the pattern match fails and the stored X axis type is left
            // unchanged; the Y axis below behaves the same way.
            if (m_imageComboBoxEditQuantityXAxis.SelectedItem is ImageComboBoxItem selectedXComboBoxItem)
            {
                //We are dealing with SeriesDimensionType (Frequency, Time, Count) and not DataQuantity (because there can be several DataQuantities for X & Y)
                var selectedXAxisdimensionType = selectedXComboBoxItem.Value as SeriesDimensionType;

                spectrogramPlotSettings.XAxisDimensionType = selectedXAxisdimensionType;
            }

            if (m_imageComboBoxEditQuantityYAxis.SelectedItem is ImageComboBoxItem selectedYComboBoxItem)
            {
                //We are dealing with SeriesDimensionType (Frequency, Time, Count) and not DataQuantity (because there can be several DataQuantities for X & Y)
                var selectedYAxisdimensionType = selectedYComboBoxItem.Value as SeriesDimensionType;

                spectrogramPlotSettings.YAxisDimensionType = selectedYAxisdimensionType;
            }

            spectrogramPlotSettings.DisplayLogColourScale = m_checkEditDecibelColour.Checked;

            // Values are saved as soon as they are copied, so applying the pane also saves them.
            spectrogramPlotSettings.Save();
        }

        private void InitializeIcons()
        {
            if (m_labelControlHelpIcon != null)
            {
                // The system question icon is scaled to 16x16 to fit inside the fixed 20x20 label
                // set in InitializeComponent.
                m_labelControlHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            }
        }

        private void FillQuantityComboBoxes()
        {
            // Clearing first means that filling again does not duplicate entries.
            m_imageComboBoxEditQuantityXAxis.Properties.Items.Clear();
            var availableXAxisDimensionTypes = LantariaSingletonSettingsBase<SpectrogramPlotSettings>.Instance.AvailableXAxisDimensionTypes;
            foreach (SeriesDimensionType dimensionType in availableXAxisDimensionTypes)
            {
                // X items display ShortName, while the Y items below display SystemName; both keep
                // the dimension type as the value.
                m_imageComboBoxEditQuantityXAxis.Properties.Items.Add(new ImageComboBoxItem(dimensionType.ShortName, dimensionType));
            }

            m_imageComboBoxEditQuantityYAxis.Properties.Items.Clear();
            var availableYAxisDimensionTypes = LantariaSingletonSettingsBase<SpectrogramPlotSettings>.Instance.AvailableYAxisDimensionTypes;
            foreach (var dimensionType in availableYAxisDimensionTypes)
            {
                m_imageComboBoxEditQuantityYAxis.Properties.Items.Add(new ImageComboBoxItem(dimensionType.SystemName, dimensionType));
            }
        }

        private void UpdateProjectionsEnabledState()
        {
            // For example, with the main cursor off, the checkbox is disabled and the help icon
            // with its tooltip is shown; with it on, the reverse.
            var enable = m_generalPlotSettingsPane.IsMainCursorEnabled;
            m_checkEditProjections.Enabled = enable;

            m_labelControlHelpIcon.Visible = !enable;
        }

        /// <summary>
        /// Wired to the link label's LinkClicked event in InitializeComponent.
        /// </summary>
        private void OnLinkLabelCommonPlotSettingsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Redirect to General plot settings
            RedirectToGeneralSettingsPane();
        }

        #endregion Methods

        #region Events

        private void OnGeneralPlotSettingsPanePropertyChanged(object sender, EventArgs<string> e)
        {
            // Only changes to the main cursor property refresh the checkbox; notifications for
            // other properties are ignored.
            if (e.Data == GeneralPlotSettingsPane.PropertyMainCursorEnabledStateName)
            {
                UpdateProjectionsEnabledState();
            }
        }

        private void RegisterGeneralPlotSettingsEvents()
        {
            if (m_generalPlotSettingsPane != null)
            {
                m_generalPlotSettingsPane.PropertyChanged += OnGeneralPlotSettingsPanePropertyChanged;
            }
        }

        private void UnregisterGeneralPlotSettingsEvents()
        {
            if (m_generalPlotSettingsPane != null)
            {
                m_generalPlotSettingsPane.PropertyChanged -= OnGeneralPlotSettingsPanePropertyChanged;
            }
        }

        #endregion Events

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBase;
        private DevExpress.XtraEditors.GroupControl m_groupControlXAxis;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelXAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantityXAxis;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantityXAxis;
        private DevExpress.XtraEditors.GroupControl m_groupControlYAxis;
        /// <summary>
        /// This panel holds the Y-axis label and combo box.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelZAxis;
        private DevExpress.XtraEditors.LabelControl m_labelControlQuantityYAxis;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditQuantityYAxis;
        private DevExpress.XtraEditors.GroupControl m_groupControlColour;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelColour;
        private DevExpress.XtraEditors.CheckEdit m_checkEditDecibelColour;
        private DevExpress.XtraEditors.GroupControl m_groupControlGeneral;
        private DevExpress.XtraEditors.CheckEdit m_checkEditProjections;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl m_labelControlHelpIcon;
        private System.Windows.Forms.LinkLabel m_linkLabelCommonPlotSettings;

        /// <summary>
        /// Builds a single-column table: general group in row 0, X axis in row 1, Y axis in row 2,
        /// colour in row 3 and the link in row 4 at a fixed 20 px height, with row 5 taking the
        /// remaining space. Layout is suspended until all controls are added, then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelBase = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlXAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelXAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantityXAxis = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantityXAxis = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_groupControlYAxis = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelZAxis = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlQuantityYAxis = new DevExpress.XtraEditors.LabelControl();
            this.m_imageComboBoxEditQuantityYAxis = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_groupControlColour = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelColour = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditDecibelColour = new DevExpress.XtraEditors.CheckEdit();
            this.m_groupControlGeneral = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditProjections = new DevExpress.XtraEditors.CheckEdit();
            this.m_linkLabelCommonPlotSettings = new System.Windows.Forms.LinkLabel();
            this.m_tableLayoutPanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).BeginInit();
            this.m_groupControlXAxis.SuspendLayout();
            this.m_tableLayoutPanelXAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityXAxis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlYAxis)).BeginInit();
            this.m_groupControlYAxis.SuspendLayout();
            this.m_tableLayoutPanelZAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityYAxis.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlColour)).BeginInit();
            this.m_groupControlColour.SuspendLayout();
            this.m_tableLayoutPanelColour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditDecibelColour.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).BeginInit();
            this.m_groupControlGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).BeginInit();
            this.SuspendLayout();

            this.m_tableLayoutPanelBase.AutoSize = true;
            this.m_tableLayoutPanelBase.ColumnCount = 1;
            this.m_tableLayoutPanelBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlXAxis, 0, 1);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlYAxis, 0, 2);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlColour, 0, 3);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_groupControlGeneral, 0, 0);
            this.m_tableLayoutPanelBase.Controls.Add(this.m_linkLabelCommonPlotSettings, 0, 4);
            this.m_tableLayoutPanelBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBase.Location = new System.Drawing.Point(5, 5);
            this.m_tableLayoutPanelBase.Name = "";
            this.m_tableLayoutPanelBase.RowCount = 6;
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBase.Size = new System.Drawing.Size(448, 382);
            this.m_tableLayoutPanelBase.TabIndex = 0;

            this.m_groupControlXAxis.AutoSize = true;
            this.m_groupControlXAxis.Controls.Add(this.m_tableLayoutPanelXAxis);
            this.m_groupControlXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlXAxis.Location = new System.Drawing.Point(3, 57);
            this.m_groupControlXAxis.Name = "";
            this.m_groupControlXAxis.Size = new System.Drawing.Size(442, 48);
            this.m_groupControlXAxis.TabIndex = 3;
            this.m_groupControlXAxis.Text = "";

            this.m_tableLayoutPanelXAxis.AutoSize = true;
            this.m_tableLayoutPanelXAxis.ColumnCount = 3;
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelXAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_labelControlQuantityXAxis, 0, 0);
            this.m_tableLayoutPanelXAxis.Controls.Add(this.m_imageComboBoxEditQuantityXAxis, 1, 0);
            this.m_tableLayoutPanelXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelXAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelXAxis.Name = "";
            this.m_tableLayoutPanelXAxis.RowCount = 1;
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelXAxis.Size = new System.Drawing.Size(438, 26);
            this.m_tableLayoutPanelXAxis.TabIndex = 0;

            this.m_labelControlQuantityXAxis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantityXAxis.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantityXAxis.Name = "";
            this.m_labelControlQuantityXAxis.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantityXAxis.TabIndex = 1;
            this.m_labelControlQuantityXAxis.Text = "";

            this.m_imageComboBoxEditQuantityXAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantityXAxis.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantityXAxis.Name = "";
            this.m_imageComboBoxEditQuantityXAxis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantityXAxis.Size = new System.Drawing.Size(113, 20);
            this.m_imageComboBoxEditQuantityXAxis.TabIndex = 2;

            this.m_groupControlYAxis.AutoSize = true;
            this.m_groupControlYAxis.Controls.Add(this.m_tableLayoutPanelZAxis);
            this.m_groupControlYAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlYAxis.Location = new System.Drawing.Point(3, 111);
            this.m_groupControlYAxis.Name = "";
            this.m_groupControlYAxis.Size = new System.Drawing.Size(442, 48);
            this.m_groupControlYAxis.TabIndex = 4;
            this.m_groupControlYAxis.Text = "";

            this.m_tableLayoutPanelZAxis.AutoSize = true;
            this.m_tableLayoutPanelZAxis.ColumnCount = 3;
            this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelZAxis.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelZAxis.Controls.Add(this.m_labelControlQuantityYAxis, 0, 0);
            this.m_tableLayoutPanelZAxis.Controls.Add(this.m_imageComboBoxEditQuantityYAxis, 1, 0);
            this.m_tableLayoutPanelZAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelZAxis.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelZAxis.Name = "";
            this.m_tableLayoutPanelZAxis.RowCount = 1;
            this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelZAxis.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelZAxis.Size = new System.Drawing.Size(438, 26);
            this.m_tableLayoutPanelZAxis.TabIndex = 0;

            this.m_labelControlQuantityYAxis.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlQuantityYAxis.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlQuantityYAxis.Name = "";
            this.m_labelControlQuantityYAxis.Size = new System.Drawing.Size(49, 13);
            this.m_labelControlQuantityYAxis.TabIndex = 1;
            this.m_labelControlQuantityYAxis.Text = "";

            this.m_imageComboBoxEditQuantityYAxis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditQuantityYAxis.Location = new System.Drawing.Point(58, 3);
            this.m_imageComboBoxEditQuantityYAxis.Name = "";
            this.m_imageComboBoxEditQuantityYAxis.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditQuantityYAxis.Size = new System.Drawing.Size(113, 20);
            this.m_imageComboBoxEditQuantityYAxis.TabIndex = 2;

            this.m_groupControlColour.AutoSize = true;
            this.m_groupControlColour.Controls.Add(this.m_tableLayoutPanelColour);
            this.m_groupControlColour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlColour.Location = new System.Drawing.Point(3, 165);
            this.m_groupControlColour.Name = "";
            this.m_groupControlColour.Size = new System.Drawing.Size(442, 47);
            this.m_groupControlColour.TabIndex = 5;
            this.m_groupControlColour.Text = "";

            this.m_tableLayoutPanelColour.AutoSize = true;
            this.m_tableLayoutPanelColour.ColumnCount = 1;
            this.m_tableLayoutPanelColour.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelColour.Controls.Add(this.m_checkEditDecibelColour, 0, 0);
            this.m_tableLayoutPanelColour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelColour.Location = new System.Drawing.Point(2, 20);
            this.m_tableLayoutPanelColour.Name = "";
            this.m_tableLayoutPanelColour.RowCount = 1;
            this.m_tableLayoutPanelColour.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelColour.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelColour.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelColour.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelColour.Size = new System.Drawing.Size(438, 25);
            this.m_tableLayoutPanelColour.TabIndex = 0;

            this.m_checkEditDecibelColour.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditDecibelColour.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditDecibelColour.Name = "";
            this.m_checkEditDecibelColour.Properties.AutoWidth = true;
            this.m_checkEditDecibelColour.Properties.Caption = "";
            this.m_checkEditDecibelColour.Size = new System.Drawing.Size(82, 19);
            this.m_checkEditDecibelColour.TabIndex = 2;

            this.m_groupControlGeneral.AutoSize = true;
            this.m_groupControlGeneral.Controls.Add(this.tableLayoutPanel1);
            this.m_groupControlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlGeneral.Location = new System.Drawing.Point(3, 3);
            this.m_groupControlGeneral.Name = "";
            this.m_groupControlGeneral.Size = new System.Drawing.Size(442, 48);
            this.m_groupControlGeneral.TabIndex = 6;
            this.m_groupControlGeneral.Text = "";

            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_labelControlHelpIcon, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditProjections, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 20);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(438, 26);
            this.tableLayoutPanel1.TabIndex = 1;

            this.m_labelControlHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlHelpIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlHelpIcon.Location = new System.Drawing.Point(78, 3);
            this.m_labelControlHelpIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.m_labelControlHelpIcon.MaximumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.Name = "";
            this.m_labelControlHelpIcon.Size = new System.Drawing.Size(20, 20);
            this.m_labelControlHelpIcon.TabIndex = 14;
            this.m_labelControlHelpIcon.ToolTip = "";

            this.m_checkEditProjections.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_checkEditProjections.AutoSizeInLayoutControl = true;
            this.m_checkEditProjections.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditProjections.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.m_checkEditProjections.Name = "";
            this.m_checkEditProjections.Properties.AutoWidth = true;
            this.m_checkEditProjections.Properties.Caption = "";
            this.m_checkEditProjections.Size = new System.Drawing.Size(75, 19);
            this.m_checkEditProjections.TabIndex = 0;

            this.m_linkLabelCommonPlotSettings.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_linkLabelCommonPlotSettings.AutoSize = true;
            this.m_linkLabelCommonPlotSettings.Location = new System.Drawing.Point(3, 218);
            this.m_linkLabelCommonPlotSettings.Name = "";
            this.m_linkLabelCommonPlotSettings.Size = new System.Drawing.Size(111, 13);
            this.m_linkLabelCommonPlotSettings.TabIndex = 7;
            this.m_linkLabelCommonPlotSettings.TabStop = true;
            this.m_linkLabelCommonPlotSettings.Text = "";
            this.m_linkLabelCommonPlotSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_linkLabelCommonPlotSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelCommonPlotSettingsLinkClicked);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelBase);
            this.GroupName = "";
            this.Name = "";
            this.SettingsItemName = "";
            this.Size = new System.Drawing.Size(458, 392);
            this.m_tableLayoutPanelBase.ResumeLayout(false);
            this.m_tableLayoutPanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlXAxis)).EndInit();
            this.m_groupControlXAxis.ResumeLayout(false);
            this.m_groupControlXAxis.PerformLayout();
            this.m_tableLayoutPanelXAxis.ResumeLayout(false);
            this.m_tableLayoutPanelXAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityXAxis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlYAxis)).EndInit();
            this.m_groupControlYAxis.ResumeLayout(false);
            this.m_groupControlYAxis.PerformLayout();
            this.m_tableLayoutPanelZAxis.ResumeLayout(false);
            this.m_tableLayoutPanelZAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditQuantityYAxis.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlColour)).EndInit();
            this.m_groupControlColour.ResumeLayout(false);
            this.m_groupControlColour.PerformLayout();
            this.m_tableLayoutPanelColour.ResumeLayout(false);
            this.m_tableLayoutPanelColour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditDecibelColour.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlGeneral)).EndInit();
            this.m_groupControlGeneral.ResumeLayout(false);
            this.m_groupControlGeneral.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditProjections.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
