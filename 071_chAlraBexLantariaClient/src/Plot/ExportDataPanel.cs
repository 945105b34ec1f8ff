using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class ExportDataPanel : XtraUserControl
    {
        private TableLayoutPanel m_tableLayoutPanelMain;
        private FlowLayoutPanel m_flowLayoutPanelTypes;
        private RadioButton m_radioButtonCsv;
        private RadioButton m_radioButtonExcel;
        private RadioButton m_radioButtonWave;
        private Panel m_panelOptions;
        private ExportCsvOptionsPanel m_exportCsvOptionsPanel;
        private ExportExcelOptionsPanel m_exportExcelOptionsPanel;
        private WavExportConfiguration m_waveExportConfiguration = new WavExportConfiguration();

        public event EventHandler DataSelectionChanged;

        public ExportDataPanel()
        {
            InitializeComponent();
            ShowActiveOptionsPanel();
        }

        public ExportType ActiveDataExportType
        {
            get
            {
                if (m_radioButtonCsv.Checked)
                {
                    return ExportType.Csv;
                }
                return m_radioButtonWave.Checked ? ExportType.Wave : ExportType.Excel;
            }
            set
            {
                switch (value)
                {
                    case ExportType.Csv:
                        m_radioButtonCsv.Checked = true;
                        break;
                    case ExportType.Excel:
                        m_radioButtonExcel.Checked = true;
                        break;
                    case ExportType.Wave:
                        m_radioButtonWave.Checked = true;
                        break;
                    default:
                        throw new NotSupportedException($"ExportType [{value}] is not supported");
                }
                ShowActiveOptionsPanel();
            }
        }

        public CsvExportConfiguration CsvExportConfiguration
        {
            get { return m_exportCsvOptionsPanel.CsvExportConfiguration; }
            set { m_exportCsvOptionsPanel.CsvExportConfiguration = value; }
        }

        public ExcelExportConfiguration ExcelExportConfiguration
        {
            get { return m_exportExcelOptionsPanel.ExportConfiguration; }
            set { m_exportExcelOptionsPanel.ExportConfiguration = value; }
        }

        public WavExportConfiguration WaveExportConfiguration
        {
            get { return m_waveExportConfiguration; }
            set { m_waveExportConfiguration = value; }
        }

        public PlotExportProperties ExportProperties
        {
            set
            {
                m_exportCsvOptionsPanel.ExportProperties = value;
                m_exportExcelOptionsPanel.ExportProperties = value;
            }
        }

        public bool CheckErrors()
        {
            return ActiveDataExportType == ExportType.Csv && m_exportCsvOptionsPanel.CheckErrors();
        }

        private void ShowActiveOptionsPanel()
        {
            m_exportCsvOptionsPanel.Visible = m_radioButtonCsv.Checked;
            m_exportExcelOptionsPanel.Visible = m_radioButtonExcel.Checked;
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }
            ShowActiveOptionsPanel();
            DataSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnOptionsPanelDataSelectionChanged(object sender, EventArgs e)
        {
            DataSelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_flowLayoutPanelTypes = new FlowLayoutPanel();
            m_radioButtonCsv = new RadioButton();
            m_radioButtonExcel = new RadioButton();
            m_radioButtonWave = new RadioButton();
            m_panelOptions = new Panel();
            m_exportCsvOptionsPanel = new ExportCsvOptionsPanel();
            m_exportExcelOptionsPanel = new ExportExcelOptionsPanel();
            m_tableLayoutPanelMain.SuspendLayout();
            m_flowLayoutPanelTypes.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelTypes, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_panelOptions, 0, 1);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_flowLayoutPanelTypes.AutoSize = true;
            m_flowLayoutPanelTypes.Controls.AddRange(new Control[] { m_radioButtonCsv, m_radioButtonExcel, m_radioButtonWave });
            m_flowLayoutPanelTypes.Dock = DockStyle.Fill;
            m_flowLayoutPanelTypes.Name = "m_flowLayoutPanelTypes";
            m_radioButtonCsv.AutoSize = true;
            m_radioButtonCsv.Name = "m_radioButtonCsv";
            m_radioButtonCsv.Text = "CSV";
            m_radioButtonCsv.CheckedChanged += OnRadioButtonCheckedChanged;
            m_radioButtonExcel.AutoSize = true;
            m_radioButtonExcel.Checked = true;
            m_radioButtonExcel.Name = "m_radioButtonExcel";
            m_radioButtonExcel.Text = "Excel";
            m_radioButtonExcel.CheckedChanged += OnRadioButtonCheckedChanged;
            m_radioButtonWave.AutoSize = true;
            m_radioButtonWave.Name = "m_radioButtonWave";
            m_radioButtonWave.Text = "WAV";
            m_radioButtonWave.CheckedChanged += OnRadioButtonCheckedChanged;
            m_panelOptions.AutoSize = true;
            m_panelOptions.Controls.Add(m_exportCsvOptionsPanel);
            m_panelOptions.Controls.Add(m_exportExcelOptionsPanel);
            m_panelOptions.Dock = DockStyle.Fill;
            m_panelOptions.Name = "m_panelOptions";
            m_exportCsvOptionsPanel.Dock = DockStyle.Fill;
            m_exportCsvOptionsPanel.Name = "m_exportCsvOptionsPanel";
            m_exportCsvOptionsPanel.DataSelectionChanged += OnOptionsPanelDataSelectionChanged;
            m_exportExcelOptionsPanel.Dock = DockStyle.Fill;
            m_exportExcelOptionsPanel.Name = "m_exportExcelOptionsPanel";
            m_exportExcelOptionsPanel.DataSelectionChanged += OnOptionsPanelDataSelectionChanged;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "ExportDataPanel";
            Size = new Size(310, 159);
            m_flowLayoutPanelTypes.ResumeLayout(false);
            m_flowLayoutPanelTypes.PerformLayout();
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
