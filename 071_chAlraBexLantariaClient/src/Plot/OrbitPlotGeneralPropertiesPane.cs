/*
 * A WinForms pane that edits the orbit plot's general options: a waveform checkbox, a slow-roll
 * compensation checkbox and a baseline-mode combo. Construction lays out the editors, fills the
 * combo, and only then, in the OrbitPlot constructor, creates the controller that receives both
 * the plot and this pane. The public properties read and write the editors directly. The Supports
 * flags show or hide the optional editors.
 */
using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Displays the properties of the current plot (lightweight, main parameters, no series)
    /// </summary>
    public class OrbitPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        /// <summary>
        /// Assigned only by the OrbitPlot constructor; a pane built with the parameterless
        /// constructor returns null from Controller.
        /// </summary>
        private readonly OrbitPlotGeneralPropertiesController m_controller;

        /// <summary>
        /// These defaults match the designer state, where the compensation checkbox starts hidden
        /// and the baseline controls start visible. The setters act only on a change, so a mismatch
        /// here would leave a control in the wrong visibility.
        /// </summary>
        private bool m_supportsSlowRollCompensation = false;
        private bool m_supportsBaseline = true;

        public OrbitPlotGeneralPropertiesPane()
        {
            // This call is required by the designer.
            InitializeComponent();

            // Must run after InitializeComponent, which creates the combo, and before BaselineMode
            // is used, since both accessors depend on the filled items.
            InitializeBaselineCombo();
        }

        public OrbitPlotGeneralPropertiesPane(OrbitPlot orbitPlot)
            : this()
        {
            // Runs after this(), so the controller receives a pane whose editors already exist and
            // whose combo is already filled.
            m_controller = new OrbitPlotGeneralPropertiesController(orbitPlot, this);
        }

        public override IPlotPropertiesController Controller
        {
            get
            {
                return m_controller;
            }
        }

        private void InitializeBaselineCombo()
        {
            PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
        }

        #region Properties

        public bool ShowWaveforms
        {
            get
            {
                return this.m_checkEditShowWaveforms.Checked;
            }
            set
            {
                this.m_checkEditShowWaveforms.Checked = value;
            }
        }

        public BaselineMode BaselineMode
        {
            get
            {
                // With no selection, SelectedItem is null and reading Value throws
                // NullReferenceException.
                return (BaselineMode)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)this.m_imageComboBoxEditBaseline.SelectedItem).Value;
            }
            set
            {
                // Looks up the item whose value equals the mode; null means the mode was not among
                // the filled items, and the setter throws rather than keeping the old selection.
                DevExpress.XtraEditors.Controls.ImageComboBoxItem comboBoxItem = this.m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
                if (comboBoxItem == null)
                {
                    throw new InvalidOperationException("The meaning of BaselineMode has changed.");
                }
                this.m_imageComboBoxEditBaseline.SelectedItem = comboBoxItem;
            }
        }

        public bool ApplySlowRollCompensation
        {
            get
            {
                return this.m_checkEditCompensation.Checked;
            }
            set
            {
                this.m_checkEditCompensation.Checked = value;
            }
        }

        public bool SupportsBaseLine
        {
            get
            {
                return m_supportsBaseline;
            }
            set
            {
                // The label and combo are hidden or shown together, so the label never stands
                // alone.
                if (m_supportsBaseline != value)
                {
                    m_supportsBaseline = value;
                    m_labelControlBaseline.Visible = m_supportsBaseline;
                    m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
                }
            }
        }

        public bool SupportsSlowRollCompensation
        {
            get
            {
                return m_supportsSlowRollCompensation;
            }
            set
            {
                if (m_supportsSlowRollCompensation != value)
                {
                    m_supportsSlowRollCompensation = value;
                    m_checkEditCompensation.Visible = m_supportsSlowRollCompensation;
                }
            }
        }

        #endregion

        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed children are released only on an explicit dispose; the base call runs in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelUpper = new TableLayoutPanel();
            this.m_checkEditShowWaveforms = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            this.m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelLower = new TableLayoutPanel();
            this.m_tableLayoutPanelMain = new TableLayoutPanel();
            this.m_tableLayoutPanelUpper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowWaveforms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompensation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBaseline.Properties)).BeginInit();
            this.m_tableLayoutPanelLower.SuspendLayout();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelUpper
            // 
            this.m_tableLayoutPanelUpper.ColumnCount = 4;
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.m_tableLayoutPanelUpper.Controls.Add(this.m_checkEditShowWaveforms, 0, 1);
            this.m_tableLayoutPanelUpper.Controls.Add(this.m_checkEditCompensation, 0, 0);
            this.m_tableLayoutPanelUpper.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelUpper.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelUpper.Margin = new Padding(0);
            this.m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            this.m_tableLayoutPanelUpper.RowCount = 2;
            this.m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelUpper.Size = new System.Drawing.Size(530, 47);
            this.m_tableLayoutPanelUpper.TabIndex = 1;
            // 
            // m_checkEditShowWaveforms
            // 
            this.m_checkEditShowWaveforms.Location = new System.Drawing.Point(3, 28);
            this.m_checkEditShowWaveforms.Name = "m_checkEditShowWaveforms";
            this.m_checkEditShowWaveforms.Properties.Caption = "Show waveforms";
            this.m_checkEditShowWaveforms.Size = new System.Drawing.Size(80, 19);
            this.m_checkEditShowWaveforms.TabIndex = 2;
            // 
            // m_checkEditCompensation
            // 
            this.m_checkEditCompensation.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditCompensation.Name = "m_checkEditCompensation";
            this.m_checkEditCompensation.Properties.Caption = "Slow roll compensation [%]";
            this.m_checkEditCompensation.Size = new System.Drawing.Size(110, 19);
            this.m_checkEditCompensation.TabIndex = 1;
            this.m_checkEditCompensation.Visible = false;
            // 
            // m_imageComboBoxEditBaseline
            // 
            this.m_imageComboBoxEditBaseline.Dock = DockStyle.Fill;
            this.m_imageComboBoxEditBaseline.Location = new System.Drawing.Point(52, 3);
            this.m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
            this.m_imageComboBoxEditBaseline.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditBaseline.Size = new System.Drawing.Size(104, 20);
            this.m_imageComboBoxEditBaseline.TabIndex = 3;
            // 
            // m_labelControlBaseline
            // 
            this.m_labelControlBaseline.Anchor = AnchorStyles.Left;
            this.m_labelControlBaseline.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlBaseline.Name = "m_labelControlBaseline";
            this.m_labelControlBaseline.Size = new System.Drawing.Size(43, 13);
            this.m_labelControlBaseline.TabIndex = 4;
            this.m_labelControlBaseline.Text = "Baseline";
            // 
            // m_tableLayoutPanelLower
            // 
            this.m_tableLayoutPanelLower.AutoSize = true;
            this.m_tableLayoutPanelLower.ColumnCount = 3;
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelLower.Controls.Add(this.m_imageComboBoxEditBaseline, 1, 0);
            this.m_tableLayoutPanelLower.Controls.Add(this.m_labelControlBaseline, 0, 0);
            this.m_tableLayoutPanelLower.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelLower.Location = new System.Drawing.Point(0, 47);
            this.m_tableLayoutPanelLower.Margin = new Padding(0);
            this.m_tableLayoutPanelLower.Name = "m_tableLayoutPanelLower";
            this.m_tableLayoutPanelLower.RowCount = 1;
            this.m_tableLayoutPanelLower.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelLower.Size = new System.Drawing.Size(530, 26);
            this.m_tableLayoutPanelLower.TabIndex = 2;
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelUpper, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelLower, 0, 1);
            this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(530, 73);
            this.m_tableLayoutPanelMain.TabIndex = 3;
            // 
            // OrbitPlotGeneralPropertiesPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "OrbitPlotGeneralPropertiesPane";
            this.Size = new System.Drawing.Size(530, 73);
            this.m_tableLayoutPanelUpper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditShowWaveforms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCompensation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditBaseline.Properties)).EndInit();
            this.m_tableLayoutPanelLower.ResumeLayout(false);
            this.m_tableLayoutPanelLower.PerformLayout();
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private TableLayoutPanel m_tableLayoutPanelUpper;
        private DevExpress.XtraEditors.CheckEdit m_checkEditShowWaveforms;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaseline;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBaseline;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutPanelLower;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCompensation;
        private TableLayoutPanel m_tableLayoutPanelMain;
        #endregion
    }
}
