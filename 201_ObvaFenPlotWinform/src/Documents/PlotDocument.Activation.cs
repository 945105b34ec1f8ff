using System;

namespace ObvaFen.Plot.Winform.Documents
{
	public partial class PlotDocument
	{
		private void ActivatePlot()
		{
			if (m_plot == null)
			{
				throw new InvalidOperationException("m_plot must be set before it can be used");
			}
			SetControl(m_plot);
			RegisterPlotEvents();
			m_plot.PrintableContainer = this;
			m_plot.SummaryBar.SeriesDocument = this;
			QualityController.Initialize(m_plot.PlotViewModel.GetSeriesQualities, m_plot.PlotViewModel.GetGlobalQualityErrors);
			TimeRangeController.Activate();
		}
	}
}
