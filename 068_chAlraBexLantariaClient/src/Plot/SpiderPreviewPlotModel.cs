/*
 * Provides a live-data axis-system manager whose handlers for adding and removing series, data
 * cursor changes, validity checks and disposal all do nothing. A plot using it therefore gets no
 * curves or axes from this class.
 */
using System.Collections.Generic;
using System.Windows;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class SpiderPreviewPlotModel : AbstractLiveDataAxisSystemManager
	{
		public override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
		}

		public override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
		{
		}

		public override void HandleBeforeAllSeriesRemoved()
		{
		}

		public override void HandleAllSeriesRemoved()
		{
		}

		public override void HandleBeforeDataCursorChanged()
		{
		}

		public override void HandleDataCursorChanged()
		{
		}

		public override void Dispose()
		{
		}

		public override void CheckLiveDataValidity()
		{
		}
	}
}
