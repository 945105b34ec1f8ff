using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotPropertiesAngularDistanceAxisPane : PlotPropertiesPane, IPlotPropertiesAxisPane
    {
        private readonly AngularDistanceAxisPaneController m_controller;
        private TableLayoutPanel m_tableLayoutPanelMain;

        public PlotPropertiesAngularDistanceAxisPane()
        {
            InitializeComponent();
        }

        public PlotPropertiesAngularDistanceAxisPane(PlotPropertiesController plotPropertiesController, Plot plot,
                                                     IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems,
                                                     IEnumerable<SeriesDimensionType> dimensionTypes)
            : this()
        {
            m_controller = new AngularDistanceAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems, dimensionTypes);
            m_controller.UpdateGui();
        }

        public AxisDimensionPane AxisDimensionPane { get; private set; }

        public override IPlotPropertiesController Controller => m_controller;

        IAxisPaneController IPlotPropertiesAxisPane.Controller => m_controller;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_controller?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            AxisDimensionPane = new AxisDimensionPane();
            m_tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(AxisDimensionPane, 0, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            AxisDimensionPane.Dock = DockStyle.Fill;
            AxisDimensionPane.Margin = new Padding(0);
            AxisDimensionPane.Name = "AxisDimensionPane";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "PlotPropertiesAngularDistanceAxisPane";
            Size = new Size(400, 300);
            m_tableLayoutPanelMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
