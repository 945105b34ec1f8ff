using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class ShaftCenterlinePlotGeneralPropertiesPane : PlotPropertiesPane
    {
        private readonly ShaftCenterlinePlotGeneralPropertiesController m_controller;
        private bool m_supportsBaseline = true;
        private bool m_supportsAnalysisParameters = true;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private CheckEdit m_checkEditShowTrends;
        private CheckEdit m_checkEditShowBearingClearance;
        private CheckEdit m_checkEditShowLabels;
        private CheckEdit m_checkEditShowPoints;
        private CheckEdit m_checkEditZeroGap;
        private LabelControl m_labelControlBaseline;
        private ImageComboBoxEdit m_imageComboBoxEditBaseline;
        private LabelControl m_labelControlOrigin;
        private ComboBox m_comboBoxOrigin;

        public ShaftCenterlinePlotGeneralPropertiesPane()
        {
            InitializeComponent();
            PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
        }

        public ShaftCenterlinePlotGeneralPropertiesPane(ShaftCenterlinePlot shaftCenterlinePlot)
            : this()
        {
            m_controller = new ShaftCenterlinePlotGeneralPropertiesController(shaftCenterlinePlot, this);
        }

        public override IPlotPropertiesController Controller => m_controller;

        public BaselineMode BaselineMode
        {
            get { return (BaselineMode)((DevExpress.XtraEditors.Controls.ImageComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value; }
            set
            {
                DevExpress.XtraEditors.Controls.ImageComboBoxItem comboBoxItem = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
                if (comboBoxItem == null)
                {
                    throw new InvalidOperationException("The meaning of BaselineMode has changed.");
                }
                m_imageComboBoxEditBaseline.SelectedItem = comboBoxItem;
            }
        }

        public bool ShowTrends
        {
            get { return m_checkEditShowTrends.Checked; }
            set { m_checkEditShowTrends.Checked = value; }
        }

        public bool ShowBearingClearance
        {
            get { return m_checkEditShowBearingClearance.Checked; }
            set { m_checkEditShowBearingClearance.Checked = value; }
        }

        public bool ShowLabels
        {
            get { return m_checkEditShowLabels.Checked; }
            set { m_checkEditShowLabels.Checked = value; }
        }

        public bool ShowPoints
        {
            get { return m_checkEditShowPoints.Checked; }
            set { m_checkEditShowPoints.Checked = value; }
        }

        public bool ZeroGap
        {
            get { return m_checkEditZeroGap.Checked; }
            set { m_checkEditZeroGap.Checked = value; }
        }

        public ShaftCenterlinePlotOrigin ShaftCenterlinePlotOrigin
        {
            get { return m_comboBoxOrigin.SelectedItem is ShaftCenterlinePlotOrigin origin ? origin : ShaftCenterlinePlotOrigin.Bottom; }
            set { m_comboBoxOrigin.SelectedItem = value; }
        }

        public bool SupportsBaseLine
        {
            get { return m_supportsBaseline; }
            set
            {
                m_supportsBaseline = value;
                m_labelControlBaseline.Visible = value;
                m_imageComboBoxEditBaseline.Visible = value;
            }
        }

        public bool SupportsAnalysisParameters
        {
            get { return m_supportsAnalysisParameters; }
            set
            {
                m_supportsAnalysisParameters = value;
                m_checkEditShowBearingClearance.Enabled = value;
                m_checkEditZeroGap.Enabled = value;
            }
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_checkEditShowTrends = new CheckEdit();
            m_checkEditShowBearingClearance = new CheckEdit();
            m_checkEditShowLabels = new CheckEdit();
            m_checkEditShowPoints = new CheckEdit();
            m_checkEditZeroGap = new CheckEdit();
            m_labelControlBaseline = new LabelControl();
            m_imageComboBoxEditBaseline = new ImageComboBoxEdit();
            m_labelControlOrigin = new LabelControl();
            m_comboBoxOrigin = new ComboBox();
            m_tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 2;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanelMain.Controls.Add(m_checkEditShowTrends, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditShowBearingClearance, 1, 0);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditShowLabels, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditShowPoints, 1, 1);
            m_tableLayoutPanelMain.Controls.Add(m_checkEditZeroGap, 0, 2);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlBaseline, 0, 3);
            m_tableLayoutPanelMain.Controls.Add(m_imageComboBoxEditBaseline, 1, 3);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlOrigin, 0, 4);
            m_tableLayoutPanelMain.Controls.Add(m_comboBoxOrigin, 1, 4);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Margin = new Padding(0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 5;
            m_checkEditShowTrends.Name = "m_checkEditShowTrends";
            m_checkEditShowTrends.Properties.Caption = "Show trends";
            m_checkEditShowBearingClearance.Name = "m_checkEditShowBearingClearance";
            m_checkEditShowBearingClearance.Properties.Caption = "Show bearing clearance";
            m_checkEditShowBearingClearance.ToolTip = Resources.ShaftCenterLinePlotGeneralProperties_BearingClearance_ToolTip;
            m_checkEditShowLabels.Name = "m_checkEditShowLabels";
            m_checkEditShowLabels.Properties.Caption = "Show labels";
            m_checkEditShowPoints.Name = "m_checkEditShowPoints";
            m_checkEditShowPoints.Properties.Caption = "Show points";
            m_checkEditZeroGap.Name = "m_checkEditZeroGap";
            m_checkEditZeroGap.Properties.Caption = "Zero gap";
            m_labelControlBaseline.Anchor = AnchorStyles.Left;
            m_labelControlBaseline.Name = "m_labelControlBaseline";
            m_labelControlBaseline.Text = "Baseline";
            m_imageComboBoxEditBaseline.Dock = DockStyle.Fill;
            m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
            m_labelControlOrigin.Anchor = AnchorStyles.Left;
            m_labelControlOrigin.Name = "m_labelControlOrigin";
            m_labelControlOrigin.Text = "Origin";
            m_comboBoxOrigin.Dock = DockStyle.Fill;
            m_comboBoxOrigin.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxOrigin.Items.AddRange(new object[] { ShaftCenterlinePlotOrigin.Top, ShaftCenterlinePlotOrigin.Centre, ShaftCenterlinePlotOrigin.Bottom });
            m_comboBoxOrigin.Name = "m_comboBoxOrigin";
            new ToolTip().SetToolTip(m_comboBoxOrigin, Resources.ShaftCenterLinePlotGeneralProperties_Origin_ToolTip);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "ShaftCenterlinePlotGeneralPropertiesPane";
            Size = new Size(530, 130);
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
