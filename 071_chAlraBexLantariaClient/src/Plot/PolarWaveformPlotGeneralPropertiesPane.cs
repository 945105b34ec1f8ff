using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PolarWaveformPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        private readonly PolarWaveformPlotGeneralPropertiesController m_controller;

        public PolarWaveformPlotGeneralPropertiesPane()
        {
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Name = "PolarWaveformPlotGeneralPropertiesPane";
            Size = new Size(530, 0);
        }

        public PolarWaveformPlotGeneralPropertiesPane(PolarWaveformPlot polarWaveformPlot)
            : this()
        {
            m_controller = new PolarWaveformPlotGeneralPropertiesController(polarWaveformPlot, this);
        }

        public override IPlotPropertiesController Controller => m_controller;
    }
}
