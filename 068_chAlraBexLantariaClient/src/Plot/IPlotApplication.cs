using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot;

public interface IPlotApplication
{
	IEnumerable<TimeRange> TimeRanges { get; }
}
