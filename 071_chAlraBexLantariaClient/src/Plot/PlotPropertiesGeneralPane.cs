/*
 * A DevExpress user control for editing a plot's general settings: name, main title, grouping,
 * page layout as rows by columns, Y-axis mode, data quality filter, and an optional plot-specific
 * sub-pane. Assigning Plot binds a GeneralPlotPropertiesController to the plot and this pane, and
 * the controller is exposed through the Controller override. The constructor builds the layout,
 * fills the combos through PlotPanesUtilities and computes which layout combos are enabled.
 * Grouping and Y-axis radio changes raise GroupingTypeChanged and YAxisModeChanged. CheckErrors
 * validates the name through the plot model and the title by pattern, and caches the error texts
 * for later display.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotPropertiesGeneralPane : PlotPropertiesPane
    {
        /// <summary>
        /// Row 7 of the general table is left empty by InitializeComponent, which fills rows 0 to 6
        /// and 8, so a plot-specific pane can be inserted there without displacing other controls.
        /// </summary>
        private const int SPECIFICPANE_ROW = 7;
        private const int SPECIFICPANE_COLUMN = 1;
        /// <summary>
        /// Allows 0 to 60 characters; '.' does not match a newline, so a title containing one
        /// fails, as does a 61-character title.
        /// </summary>
        private const string VALID_MAINTITLE_EXPRESSION = @"^.{0,60}$";

        /// <summary>
        /// Raised from the grouping combo's SelectedIndexChanged handler after the enabled state of
        /// the layout combos has been recomputed.
        /// </summary>
        public event EventHandler? GroupingTypeChanged;
        /// <summary>
        /// Raised only when a Y-axis radio becomes checked, so one switch between modes raises it
        /// once.
        /// </summary>
        public event EventHandler? YAxisModeChanged;

        private DevExpress.XtraEditors.XtraUserControl m_plotSpecificPane;
        private Plot m_plot;
        private GeneralPlotPropertiesController m_controller;
        /// <summary>
        /// Set by CheckErrors and reapplied in OnTextEditNameValidating, so the name's error
        /// indicator shows the result of the last CheckErrors call.
        /// </summary>
        private string m_textEditNameErrorText;
        private string m_textEditMainTitleErrorText;

        private IContainer components;
        private DevExpress.XtraEditors.LabelControl m_labelPageLayout;
        private DevExpress.XtraEditors.TextEdit m_textEditMainTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlMainTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;
        private DevExpress.XtraEditors.TextEdit m_textEditName;
        private DevExpress.XtraEditors.LabelControl m_labelControlGrouping;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditGrouping;
        private DevExpress.XtraEditors.LabelControl m_labelControlLayout;
        protected TableLayoutPanel m_tableLayoutPanelGeneral;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditRowsPerPage;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditColumns;
        private DevExpress.XtraEditors.LabelControl m_labelControlX;
        private DevExpress.XtraEditors.LabelControl m_labelControlSeparator;
        private DevExpress.XtraEditors.LabelControl m_labelControlYAxisMode;
        private TableLayoutPanel m_tableLayoutPanelYAxisMode;
        private DevExpress.XtraEditors.CheckEdit m_checkEditOnePerCurve;
        private DevExpress.XtraEditors.CheckEdit m_checkEditSingle;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPerPhysicalQuantity;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataQuality;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditDataQualityFilter;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Plot Plot
        {
            get
            {
                return m_plot;
            }
            set
            {
                // Disposes the previous controller before the plot is replaced.
                if (m_controller != null)
                {
                    m_controller.Dispose();
                }
                m_plot = value;
                if (m_plot != null)
                {
                    // A non-null plot gets a fresh controller bound to both the plot and this
                    // pane.
                    m_controller = new(m_plot, this);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override IPlotPropertiesController Controller
        {
            get
            {
                return m_controller;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PlotName
        {
            get
            {
                // Trimmed, so leading and trailing spaces are dropped before the name is checked
                // by CheckErrors.
                return m_textEditName.Text.Trim();
            }
            set
            {
                m_textEditName.Text = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string YAxisTitle
        {
            get
            {
                // Reads and writes the caption of the Y-axis label, which InitializeComponent sets
                // to "Y axis:".
                return m_labelControlYAxisMode.Text;
            }
            set
            {
                m_labelControlYAxisMode.Text = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PlotTitle
        {
            get
            {
                return m_textEditMainTitle.Text.Trim();
            }
            set
            {
                m_textEditMainTitle.Text = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupingType? GroupingType
        {
            get
            {
                // Yields null when no item is selected or when the selected item's value is not a
                // GroupingType.
                if (m_imageComboBoxEditGrouping.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem comboBoxItem)
                {
                    return comboBoxItem.Value as GroupingType;
                }
                return null;
            }
            set
            {
                // Items are looked up by their stored value; a value with no matching item throws
                // instead of leaving the selection unchanged.
                var selectedItem = m_imageComboBoxEditGrouping.Properties.Items.GetItem(value)
                    ?? throw new InvalidOperationException("The provided yAxisMode is invalid");
                m_imageComboBoxEditGrouping.SelectedItem = selectedItem;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public YAxisMode YAxisMode
        {
            get
            {
                return GetYAxisMode();
            }
            set
            {
                SetYAxisMode(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowsPerPage
        {
            get
            {
                // Requires a selected item whose value is an int; the cast throws otherwise.
                return (int)((DevExpress.XtraEditors.Controls.ComboBoxItem)m_imageComboBoxEditRowsPerPage.SelectedItem).Value;
            }
            set
            {
                // Accepts 1 to 6 inclusive; for example 0 or 7 throws, with the resource message
                // formatted with the bounds 1 and 6.
                if (value < 1 || value > 6)
                {
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, Properties.Resources.PlotPropertiesGeneralPane_RowsPerPageOutOfDomain, 1, 6));
                }
                var selectedItem = m_imageComboBoxEditRowsPerPage.Properties.Items.GetItem(value)
                    ?? throw new InvalidOperationException("The provided value is invalid");
                m_imageComboBoxEditRowsPerPage.SelectedItem = selectedItem;
                // Recomputes which layout combos are enabled after the selection changes.
                SetControlState();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ColumnCount
        {
            get
            {
                return (int)((DevExpress.XtraEditors.Controls.ComboBoxItem)m_imageComboBoxEditColumns.SelectedItem).Value;
            }
            set
            {
                if (value < 1 || value > 6)
                {
                    throw new ArgumentOutOfRangeException(string.Format(CultureInfo.InvariantCulture, Properties.Resources.PlotPropertiesGeneralPane_ColumnsOutOfDomain, 1, 6));
                }
                var selectedItem = m_imageComboBoxEditColumns.Properties.Items.GetItem(value)
                    ?? throw new InvalidOperationException("The provided string is invalid");
                m_imageComboBoxEditColumns.SelectedItem = selectedItem;
                // Same re-evaluation of the enabled state as after setting RowsPerPage.
                SetControlState();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DevExpress.XtraEditors.XtraUserControl PlotSpecificPane
        {
            get
            {
                return m_plotSpecificPane;
            }
            set
            {
                // The pane takes ownership of the control it hosts: a replaced pane is removed
                // from the table and disposed, so callers must not reuse it afterwards.
                if (m_plotSpecificPane != null)
                {
                    m_tableLayoutPanelGeneral.Controls.Remove(m_plotSpecificPane);
                    m_plotSpecificPane.Dispose();
                }

                m_plotSpecificPane = value;
                if (m_plotSpecificPane != null)
                {
                    m_tableLayoutPanelGeneral.Controls.Add(value, SPECIFICPANE_COLUMN, SPECIFICPANE_ROW);
                    // With the table's 6 columns this spans 6 - 1 = 5 columns, covering columns 1
                    // to 5 beside the indent column.
                    m_tableLayoutPanelGeneral.SetColumnSpan(m_plotSpecificPane, m_tableLayoutPanelGeneral.ColumnCount - SPECIFICPANE_COLUMN);
                    m_tableLayoutPanelGeneral.Dock = DockStyle.Fill;
                    m_plotSpecificPane.Dock = DockStyle.Fill;
                    m_plotSpecificPane.Margin = new Padding(0);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnableOnePerCurveOption
        {
            get
            {
                return m_checkEditOnePerCurve.Enabled;
            }
            set
            {
                // Toggles only Enabled; the radio stays visible and may remain checked.
                m_checkEditOnePerCurve.Enabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PerCurveText
        {
            get
            {
                return m_checkEditOnePerCurve.Text;
            }
            set
            {
                // The caption update is wrapped in InvokeIfRequired, unlike the other setters in
                // this pane.
                this.InvokeIfRequired(() =>
                {
                    m_checkEditOnePerCurve.Text = value;
                });
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnablePerPhysicalQuantityOptionVisibility
        {
            get
            {
                return m_checkEditPerPhysicalQuantity.Enabled;
            }
            set
            {
                // Toggles Enabled, not Visible, despite the property's name.
                m_checkEditPerPhysicalQuantity.Enabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataQualityFilter DataQualityFilter
        {
            get
            {
                return (DataQualityFilter)((DevExpress.XtraEditors.Controls.ComboBoxItem)m_imageComboBoxEditDataQualityFilter.SelectedItem).Value;
            }
            set
            {
                // Looks the item up by its value; a filter with no matching combo item throws.
                var selectedItem = m_imageComboBoxEditDataQualityFilter.Properties.Items.GetItem(value);
                if (selectedItem == null)
                {
                    throw new InvalidOperationException("The provided string is invalid");
                }
                m_imageComboBoxEditDataQualityFilter.SelectedItem = selectedItem;
            }
        }

        public bool ShowPlotGroupingMode
        {
            get
            {
                return m_imageComboBoxEditGrouping.Visible;
            }
            set
            {
                // Sets the height of the grouping row's RowStyle to 20 or 0 as well as toggling
                // the visibility of the label and the combo.
                var groupingRowIndex = m_tableLayoutPanelGeneral.GetRow(m_imageComboBoxEditGrouping);
                m_tableLayoutPanelGeneral.RowStyles[groupingRowIndex].Height = value ? 20 : 0;
                m_labelControlGrouping.Visible = value;
                m_imageComboBoxEditGrouping.Visible = value;
            }
        }

        public bool ShowPlotPageLayout
        {
            get
            {
                return m_imageComboBoxEditRowsPerPage.Visible;
            }
            set
            {
                var pageLayoutRowIndex = m_tableLayoutPanelGeneral.GetRow(m_imageComboBoxEditRowsPerPage);
                // Row 4 holds the page-layout label, both combos and the "x" label, so all four
                // are toggled together with the row height.
                m_tableLayoutPanelGeneral.RowStyles[pageLayoutRowIndex].Height = value ? 20 : 0;
                m_labelPageLayout.Visible = value;
                m_imageComboBoxEditRowsPerPage.Visible = value;
                m_labelControlX.Visible = value;
                m_imageComboBoxEditColumns.Visible = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because the fill helpers and SetControlState use the
        /// designer-created combos.
        /// </summary>
        public PlotPropertiesGeneralPane()
            : base()
        {
            InitializeComponent();
            InitializeGroupingCombo();
            InitializeRowsPerPageCombo();
            InitializeColumnsCombo();
            InitializeDataQualityFilterCombo();
            SetControlState();
        }

        /// <summary>
        /// Returns true when either field has an error. The plot must already be assigned, since
        /// the name is checked by the plot model's CheckNewName, whose output text is stored and
        /// shown on the editor. An empty or null text counts as valid. The trimmed title is matched
        /// against the 60-character pattern, so a 61-character title gets the resource error text
        /// and the method returns true.
        /// </summary>
        internal bool CheckErrors()
        {
            m_plot.PlotViewModel.PlotModel.CheckNewName(this.PlotName, out m_textEditNameErrorText);
            m_textEditName.ErrorText = m_textEditNameErrorText;

            m_textEditMainTitleErrorText = !Regex.IsMatch(PlotTitle, VALID_MAINTITLE_EXPRESSION) ?
                Properties.Resources.PlotPropertiesGeneralPane_Error_InvalidMainTitle : string.Empty;
            m_textEditMainTitle.ErrorText = m_textEditMainTitleErrorText;

            return !string.IsNullOrEmpty(m_textEditNameErrorText) ||
                   !string.IsNullOrEmpty(m_textEditMainTitleErrorText);
        }

        /// <summary>
        /// Moves focus only for a name error; a title error alone does not move focus.
        /// </summary>
        internal void SetFocusToFirstFieldWithError()
        {
            if (!string.IsNullOrEmpty(this.m_textEditName.ErrorText))
            {
                m_textEditName.Focus();
            }
        }

        /// <summary>
        /// Hides the grouping label and combo without changing the row height, unlike the
        /// ShowPlotGroupingMode setter, which also sets the row height to 0.
        /// </summary>
        internal void HideGrouping()
        {
            if (m_tableLayoutPanelGeneral != null && m_labelControlGrouping != null)
            {
                m_labelControlGrouping.Visible = false;

                if (m_imageComboBoxEditGrouping != null)
                {
                    m_imageComboBoxEditGrouping.Visible = false;
                }
            }
        }

        private void InitializeGroupingCombo()
        {
            PlotPanesUtilities.FillGroupingComboBox(m_imageComboBoxEditGrouping);
        }

        private void InitializeRowsPerPageCombo()
        {
            PlotPanesUtilities.FillRowsPerPageComboBox(m_imageComboBoxEditRowsPerPage);
        }

        private void InitializeColumnsCombo()
        {
            PlotPanesUtilities.FillColumnsComboBox(m_imageComboBoxEditColumns);
        }

        private void InitializeDataQualityFilterCombo()
        {
            PlotPanesUtilities.FillDataQualityFilterComboBox(m_imageComboBoxEditDataQualityFilter);
        }

        /// <summary>
        /// The rows and columns combos are enabled only when a grouping is selected and it is
        /// either UngroupAll or the plot model has more than one overlaid axis-system element for
        /// its current YAxisMode. For example, a grouping other than UngroupAll with one overlaid
        /// element disables both combos. The check reads the model's YAxisMode, not the radio
        /// selection in this pane. Because the null check on the grouping comes first, m_plot is
        /// dereferenced only when a grouping is selected.
        /// </summary>
        private void SetControlState()
        {
            var groupingType = GroupingType;
            this.SuspendLayout();
            try
            {
                m_imageComboBoxEditRowsPerPage.Enabled = groupingType != null && (GroupingType.UngroupAll.Equals(groupingType) || m_plot.PlotViewModel.PlotModel.OverlaidAxisSystemElements[m_plot.PlotViewModel.PlotModel.YAxisMode].Count() > 1);
                m_imageComboBoxEditColumns.Enabled = groupingType != null && (GroupingType.UngroupAll.Equals(groupingType) || m_plot.PlotViewModel.PlotModel.OverlaidAxisSystemElements[m_plot.PlotViewModel.PlotModel.YAxisMode].Count() > 1);
            }
            finally
            {
                // Placed in finally so layout resumes even if the model lookup throws.
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Checks the radios in the order Single, per physical quantity, per curve, and throws when
        /// none is checked, for example before any mode has been set.
        /// </summary>
        private YAxisMode GetYAxisMode()
        {
            if (m_checkEditSingle.Checked)
            {
                return YAxisMode.Single;
            }
            if (m_checkEditPerPhysicalQuantity.Checked)
            {
                return YAxisMode.GroupedByPhysicalQuantity;
            }
            if (m_checkEditOnePerCurve.Checked)
            {
                return YAxisMode.OnePerCurve;
            }
            throw new InvalidOperationException("YAxisMode unknown");
        }

        /// <summary>
        /// The three radios share RadioGroupIndex 0, so checking one unchecks the others; the
        /// resulting CheckedChanged events raise YAxisModeChanged.
        /// </summary>
        private void SetYAxisMode(YAxisMode yAxisMode)
        {
            switch (yAxisMode)
            {
                case YAxisMode.Single:
                    m_checkEditSingle.Checked = true;
                    break;
                case YAxisMode.GroupedByPhysicalQuantity:
                    m_checkEditPerPhysicalQuantity.Checked = true;
                    break;
                case YAxisMode.OnePerCurve:
                    m_checkEditOnePerCurve.Checked = true;
                    break;
                default:
                    // Any enum value outside the three handled modes throws with a resource
                    // message that includes the value.
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.PlotPropertiesGeneralPane_YAxisMode, yAxisMode));
            }
        }

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        private void NotifyGroupingTypeChanged()
        {
            if (GroupingTypeChanged != null)
            {
                GroupingTypeChanged(this, EventArgs.Empty);
            }
        }

        private void NotifyYAxisModeChanged()
        {
            if (YAxisModeChanged != null)
            {
                YAxisModeChanged(this, EventArgs.Empty);
            }
        }

        private void OnCmbGroupingSelectedIndexChanged(object sender, EventArgs e)
        {
            // The enabled state is updated before listeners are notified, so handlers see the
            // combos already enabled or disabled.
            SetControlState();

            NotifyGroupingTypeChanged();
        }

        /// <summary>
        /// CheckedChanged also fires for the radio being unchecked; only the radio that became
        /// checked notifies.
        /// </summary>
        private void OnRbSingleCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkEditSingle.Checked)
            {
                NotifyYAxisModeChanged();
            }
        }

        private void OnRbPerPhysicalQuantityCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkEditPerPhysicalQuantity.Checked)
            {
                NotifyYAxisModeChanged();
            }
        }

        private void OnRbCheckEditOnePerCurveCheckedChanged(object sender, EventArgs e)
        {
            if (m_checkEditOnePerCurve.Checked)
            {
                NotifyYAxisModeChanged();
            }
        }

        /// <summary>
        /// Reapplies the cached name error text from the last CheckErrors call; it does not re-run
        /// the name check.
        /// </summary>
        private void OnTextEditNameValidating(object sender, CancelEventArgs e)
        {
            m_textEditName.ErrorText = m_textEditNameErrorText;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container; the child controls belong to the control
            // tree.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 6-column by 10-row table. Column 0 is a 20-pixel indent, column 1 holds the
        /// labels, and columns 2 and 4 are 110 pixels wide, separated by a 20-pixel column for the
        /// "x". The rows hold, in order, name, main title, the "Layout" separator line, grouping,
        /// page layout, the Y-axis radios (in a nested table), the "Data" separator line, the
        /// reserved sub-pane row, data quality, and a 100% filler row. The event handlers defined
        /// above are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelGeneral = new TableLayoutPanel();
            m_labelControlSeparator = new DevExpress.XtraEditors.LabelControl();
            m_labelControlYAxisMode = new DevExpress.XtraEditors.LabelControl();
            m_textEditMainTitle = new DevExpress.XtraEditors.TextEdit();
            m_imageComboBoxEditGrouping = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_labelControlGrouping = new DevExpress.XtraEditors.LabelControl();
            m_labelPageLayout = new DevExpress.XtraEditors.LabelControl();
            m_labelControlName = new DevExpress.XtraEditors.LabelControl();
            m_textEditName = new DevExpress.XtraEditors.TextEdit();
            m_labelControlMainTitle = new DevExpress.XtraEditors.LabelControl();
            m_labelControlLayout = new DevExpress.XtraEditors.LabelControl();
            m_imageComboBoxEditRowsPerPage = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_imageComboBoxEditColumns = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_labelControlX = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelYAxisMode = new TableLayoutPanel();
            m_checkEditOnePerCurve = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditSingle = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditPerPhysicalQuantity = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlDataQuality = new DevExpress.XtraEditors.LabelControl();
            m_imageComboBoxEditDataQualityFilter = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_tableLayoutPanelGeneral.SuspendLayout();
            ((ISupportInitialize)m_textEditMainTitle.Properties).BeginInit();
            ((ISupportInitialize)m_imageComboBoxEditGrouping.Properties).BeginInit();
            ((ISupportInitialize)m_textEditName.Properties).BeginInit();
            ((ISupportInitialize)m_imageComboBoxEditRowsPerPage.Properties).BeginInit();
            ((ISupportInitialize)m_imageComboBoxEditColumns.Properties).BeginInit();
            m_tableLayoutPanelYAxisMode.SuspendLayout();
            ((ISupportInitialize)m_checkEditOnePerCurve.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditSingle.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditPerPhysicalQuantity.Properties).BeginInit();
            ((ISupportInitialize)m_imageComboBoxEditDataQualityFilter.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelGeneral
            // 
            m_tableLayoutPanelGeneral.AutoSize = true;
            m_tableLayoutPanelGeneral.ColumnCount = 6;
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            m_tableLayoutPanelGeneral.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlSeparator, 0, 6);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlYAxisMode, 1, 5);
            m_tableLayoutPanelGeneral.Controls.Add(m_textEditMainTitle, 2, 1);
            m_tableLayoutPanelGeneral.Controls.Add(m_imageComboBoxEditGrouping, 2, 3);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlGrouping, 1, 3);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelPageLayout, 1, 4);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlName, 1, 0);
            m_tableLayoutPanelGeneral.Controls.Add(m_textEditName, 2, 0);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlMainTitle, 1, 1);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlLayout, 0, 2);
            m_tableLayoutPanelGeneral.Controls.Add(m_imageComboBoxEditRowsPerPage, 2, 4);
            m_tableLayoutPanelGeneral.Controls.Add(m_imageComboBoxEditColumns, 4, 4);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlX, 3, 4);
            m_tableLayoutPanelGeneral.Controls.Add(m_tableLayoutPanelYAxisMode, 2, 5);
            m_tableLayoutPanelGeneral.Controls.Add(m_labelControlDataQuality, 1, 8);
            m_tableLayoutPanelGeneral.Controls.Add(m_imageComboBoxEditDataQualityFilter, 2, 8);
            m_tableLayoutPanelGeneral.Dock = DockStyle.Fill;
            m_tableLayoutPanelGeneral.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanelGeneral.Name = "m_tableLayoutPanelGeneral";
            m_tableLayoutPanelGeneral.RowCount = 10;
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelGeneral.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelGeneral.Size = new System.Drawing.Size(484, 409);
            m_tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // m_labelControlSeparator
            // 
            m_labelControlSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_tableLayoutPanelGeneral.SetColumnSpan(m_labelControlSeparator, 6);
            m_labelControlSeparator.Dock = DockStyle.Fill;
            m_labelControlSeparator.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            m_labelControlSeparator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            m_labelControlSeparator.LineVisible = true;
            m_labelControlSeparator.Location = new System.Drawing.Point(3, 152);
            m_labelControlSeparator.Name = "m_labelControlSeparator";
            m_labelControlSeparator.Size = new System.Drawing.Size(478, 13);
            m_labelControlSeparator.TabIndex = 13;
            m_labelControlSeparator.Text = "Data";
            // 
            // m_labelControlYAxisMode
            // 
            m_labelControlYAxisMode.Anchor = AnchorStyles.Left;
            m_labelControlYAxisMode.Location = new System.Drawing.Point(23, 130);
            m_labelControlYAxisMode.Name = "m_labelControlYAxisMode";
            m_labelControlYAxisMode.Size = new System.Drawing.Size(34, 13);
            m_labelControlYAxisMode.TabIndex = 11;
            m_labelControlYAxisMode.Text = "Y axis:";
            // 
            // m_textEditMainTitle
            // 
            m_tableLayoutPanelGeneral.SetColumnSpan(m_textEditMainTitle, 4);
            m_textEditMainTitle.Dock = DockStyle.Fill;
            m_textEditMainTitle.Location = new System.Drawing.Point(91, 29);
            m_textEditMainTitle.Name = "m_textEditMainTitle";
            m_textEditMainTitle.Size = new System.Drawing.Size(390, 20);
            m_textEditMainTitle.TabIndex = 3;
            // 
            // m_imageComboBoxEditGrouping
            // 
            m_tableLayoutPanelGeneral.SetColumnSpan(m_imageComboBoxEditGrouping, 3);
            m_imageComboBoxEditGrouping.Dock = DockStyle.Fill;
            m_imageComboBoxEditGrouping.Location = new System.Drawing.Point(91, 75);
            m_imageComboBoxEditGrouping.Name = "m_imageComboBoxEditGrouping";
            m_imageComboBoxEditGrouping.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditGrouping.Size = new System.Drawing.Size(234, 20);
            m_imageComboBoxEditGrouping.TabIndex = 6;
            m_imageComboBoxEditGrouping.SelectedIndexChanged += new EventHandler(OnCmbGroupingSelectedIndexChanged);
            // 
            // m_labelControlGrouping
            // 
            m_labelControlGrouping.Anchor = AnchorStyles.Left;
            m_labelControlGrouping.Location = new System.Drawing.Point(23, 78);
            m_labelControlGrouping.Name = "m_labelControlGrouping";
            m_labelControlGrouping.Size = new System.Drawing.Size(47, 13);
            m_labelControlGrouping.TabIndex = 5;
            m_labelControlGrouping.Text = "Grouping:";
            // 
            // m_labelPageLayout
            // 
            m_labelPageLayout.Anchor = AnchorStyles.Left;
            m_labelPageLayout.Location = new System.Drawing.Point(23, 104);
            m_labelPageLayout.Name = "m_labelPageLayout";
            m_labelPageLayout.Size = new System.Drawing.Size(61, 13);
            m_labelPageLayout.TabIndex = 7;
            m_labelPageLayout.Text = "Page layout:";
            // 
            // m_labelControlName
            // 
            m_labelControlName.Anchor = AnchorStyles.Left;
            m_labelControlName.Location = new System.Drawing.Point(23, 6);
            m_labelControlName.Name = "m_labelControlName";
            m_labelControlName.Size = new System.Drawing.Size(31, 13);
            m_labelControlName.TabIndex = 0;
            m_labelControlName.Text = "Name:";
            // 
            // m_textEditName
            // 
            m_tableLayoutPanelGeneral.SetColumnSpan(m_textEditName, 4);
            m_textEditName.Dock = DockStyle.Fill;
            m_textEditName.Location = new System.Drawing.Point(91, 3);
            m_textEditName.Name = "m_textEditName";
            m_textEditName.Properties.Validating += new CancelEventHandler(OnTextEditNameValidating);
            m_textEditName.Size = new System.Drawing.Size(390, 20);
            m_textEditName.TabIndex = 1;
            // 
            // m_labelControlMainTitle
            // 
            m_labelControlMainTitle.Anchor = AnchorStyles.Left;
            m_labelControlMainTitle.Location = new System.Drawing.Point(23, 32);
            m_labelControlMainTitle.Name = "m_labelControlMainTitle";
            m_labelControlMainTitle.Size = new System.Drawing.Size(47, 13);
            m_labelControlMainTitle.TabIndex = 2;
            m_labelControlMainTitle.Text = "Main title:";
            // 
            // m_labelControlLayout
            // 
            m_labelControlLayout.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            m_tableLayoutPanelGeneral.SetColumnSpan(m_labelControlLayout, 6);
            m_labelControlLayout.Dock = DockStyle.Fill;
            m_labelControlLayout.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            m_labelControlLayout.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            m_labelControlLayout.LineVisible = true;
            m_labelControlLayout.Location = new System.Drawing.Point(3, 55);
            m_labelControlLayout.Name = "m_labelControlLayout";
            m_labelControlLayout.Size = new System.Drawing.Size(478, 13);
            m_labelControlLayout.TabIndex = 4;
            m_labelControlLayout.Text = "Layout";
            // 
            // m_imageComboBoxEditRowsPerPage
            // 
            m_imageComboBoxEditRowsPerPage.Dock = DockStyle.Fill;
            m_imageComboBoxEditRowsPerPage.Location = new System.Drawing.Point(91, 101);
            m_imageComboBoxEditRowsPerPage.Name = "m_imageComboBoxEditRowsPerPage";
            m_imageComboBoxEditRowsPerPage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditRowsPerPage.Size = new System.Drawing.Size(104, 20);
            m_imageComboBoxEditRowsPerPage.TabIndex = 8;
            // 
            // m_imageComboBoxEditColumns
            // 
            m_imageComboBoxEditColumns.Dock = DockStyle.Fill;
            m_imageComboBoxEditColumns.Location = new System.Drawing.Point(221, 101);
            m_imageComboBoxEditColumns.Name = "m_imageComboBoxEditColumns";
            m_imageComboBoxEditColumns.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditColumns.Size = new System.Drawing.Size(104, 20);
            m_imageComboBoxEditColumns.TabIndex = 10;
            // 
            // m_labelControlX
            // 
            m_labelControlX.Anchor = AnchorStyles.None;
            m_labelControlX.Location = new System.Drawing.Point(205, 104);
            m_labelControlX.Name = "m_labelControlX";
            m_labelControlX.Size = new System.Drawing.Size(6, 13);
            m_labelControlX.TabIndex = 9;
            m_labelControlX.Text = "x";
            // 
            // m_tableLayoutPanelYAxisMode
            // 
            m_tableLayoutPanelYAxisMode.AutoSize = true;
            m_tableLayoutPanelYAxisMode.ColumnCount = 4;
            m_tableLayoutPanelGeneral.SetColumnSpan(m_tableLayoutPanelYAxisMode, 4);
            m_tableLayoutPanelYAxisMode.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelYAxisMode.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelYAxisMode.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelYAxisMode.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelYAxisMode.Controls.Add(m_checkEditOnePerCurve, 2, 0);
            m_tableLayoutPanelYAxisMode.Controls.Add(m_checkEditSingle, 0, 0);
            m_tableLayoutPanelYAxisMode.Controls.Add(m_checkEditPerPhysicalQuantity, 1, 0);
            m_tableLayoutPanelYAxisMode.Dock = DockStyle.Fill;
            m_tableLayoutPanelYAxisMode.Location = new System.Drawing.Point(88, 124);
            m_tableLayoutPanelYAxisMode.Margin = new Padding(0);
            m_tableLayoutPanelYAxisMode.Name = "m_tableLayoutPanelYAxisMode";
            m_tableLayoutPanelYAxisMode.RowCount = 1;
            m_tableLayoutPanelYAxisMode.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelYAxisMode.Size = new System.Drawing.Size(396, 25);
            m_tableLayoutPanelYAxisMode.TabIndex = 12;
            // 
            // m_checkEditOnePerCurve
            // 
            m_checkEditOnePerCurve.Dock = DockStyle.Fill;
            m_checkEditOnePerCurve.Location = new System.Drawing.Point(187, 3);
            m_checkEditOnePerCurve.Name = "m_checkEditOnePerCurve";
            m_checkEditOnePerCurve.Properties.AutoWidth = true;
            m_checkEditOnePerCurve.Properties.Caption = "Per curve";
            m_checkEditOnePerCurve.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditOnePerCurve.Properties.RadioGroupIndex = 0;
            m_checkEditOnePerCurve.Size = new System.Drawing.Size(68, 19);
            m_checkEditOnePerCurve.TabIndex = 0;
            m_checkEditOnePerCurve.TabStop = false;
            m_checkEditOnePerCurve.CheckedChanged += new EventHandler(OnRbCheckEditOnePerCurveCheckedChanged);
            // 
            // m_checkEditSingle
            // 
            m_checkEditSingle.Dock = DockStyle.Fill;
            m_checkEditSingle.Location = new System.Drawing.Point(3, 3);
            m_checkEditSingle.Name = "m_checkEditSingle";
            m_checkEditSingle.Properties.AutoWidth = true;
            m_checkEditSingle.Properties.Caption = "Single";
            m_checkEditSingle.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditSingle.Properties.RadioGroupIndex = 0;
            m_checkEditSingle.Size = new System.Drawing.Size(50, 19);
            m_checkEditSingle.TabIndex = 1;
            m_checkEditSingle.TabStop = false;
            m_checkEditSingle.CheckedChanged += new EventHandler(OnRbSingleCheckedChanged);
            // 
            // m_checkEditPerPhysicalQuantity
            // 
            m_checkEditPerPhysicalQuantity.Dock = DockStyle.Fill;
            m_checkEditPerPhysicalQuantity.Location = new System.Drawing.Point(59, 3);
            m_checkEditPerPhysicalQuantity.Name = "m_checkEditPerPhysicalQuantity";
            m_checkEditPerPhysicalQuantity.Properties.AutoWidth = true;
            m_checkEditPerPhysicalQuantity.Properties.Caption = "Per physical quantity";
            m_checkEditPerPhysicalQuantity.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            m_checkEditPerPhysicalQuantity.Properties.RadioGroupIndex = 0;
            m_checkEditPerPhysicalQuantity.Size = new System.Drawing.Size(122, 19);
            m_checkEditPerPhysicalQuantity.TabIndex = 2;
            m_checkEditPerPhysicalQuantity.TabStop = false;
            m_checkEditPerPhysicalQuantity.CheckedChanged += new EventHandler(OnRbPerPhysicalQuantityCheckedChanged);
            // 
            // m_labelControlDataQuality
            // 
            m_labelControlDataQuality.Anchor = AnchorStyles.Left;
            m_labelControlDataQuality.Location = new System.Drawing.Point(23, 175);
            m_labelControlDataQuality.Name = "m_labelControlDataQuality";
            m_labelControlDataQuality.Size = new System.Drawing.Size(62, 13);
            m_labelControlDataQuality.TabIndex = 14;
            m_labelControlDataQuality.Text = "Data quality:";
            // 
            // m_imageComboBoxEditDataQualityFilter
            // 
            m_imageComboBoxEditDataQualityFilter.Dock = DockStyle.Fill;
            m_imageComboBoxEditDataQualityFilter.Location = new System.Drawing.Point(91, 172);
            m_imageComboBoxEditDataQualityFilter.Name = "m_imageComboBoxEditDataQualityFilter";
            m_imageComboBoxEditDataQualityFilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_imageComboBoxEditDataQualityFilter.Size = new System.Drawing.Size(104, 20);
            m_imageComboBoxEditDataQualityFilter.TabIndex = 15;
            // 
            // PlotPropertiesGeneralPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(m_tableLayoutPanelGeneral);
            this.Name = "PlotPropertiesGeneralPane";
            this.Size = new System.Drawing.Size(484, 409);
            m_tableLayoutPanelGeneral.ResumeLayout(false);
            m_tableLayoutPanelGeneral.PerformLayout();
            ((ISupportInitialize)m_textEditMainTitle.Properties).EndInit();
            ((ISupportInitialize)m_imageComboBoxEditGrouping.Properties).EndInit();
            ((ISupportInitialize)m_textEditName.Properties).EndInit();
            ((ISupportInitialize)m_imageComboBoxEditRowsPerPage.Properties).EndInit();
            ((ISupportInitialize)m_imageComboBoxEditColumns.Properties).EndInit();
            m_tableLayoutPanelYAxisMode.ResumeLayout(false);
            ((ISupportInitialize)m_checkEditOnePerCurve.Properties).EndInit();
            ((ISupportInitialize)m_checkEditSingle.Properties).EndInit();
            ((ISupportInitialize)m_checkEditPerPhysicalQuantity.Properties).EndInit();
            ((ISupportInitialize)m_imageComboBoxEditDataQualityFilter.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
