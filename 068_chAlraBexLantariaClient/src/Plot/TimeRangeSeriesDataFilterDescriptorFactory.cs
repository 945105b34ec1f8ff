/*
 * Turns a time-range split mode into filter groups, one per time range. It applies only to
 * TimeRangeSplitModeDescriptor. CreateFilterDescriptors casts to that type, so it expects
 * IsApplicable to have been checked first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	internal class TimeRangeSeriesDataFilterDescriptorFactory : ISplitModeFilterDescriptorsFactory
	{
		public bool IsApplicable(ISeriesSplitModeDescriptor seriesSplitModeDescriptor)
		{
			return seriesSplitModeDescriptor is TimeRangeSplitModeDescriptor;
		}

		public IEnumerable<SeriesDataFilterDescriptors> CreateFilterDescriptors(ISeriesSplitModeDescriptor seriesSplitModeDescriptor, bool useSharedData)
		{
			TimeRangeSplitModeDescriptor timeRangeSplitModeDescriptor = (TimeRangeSplitModeDescriptor) seriesSplitModeDescriptor;

			// Groups are ordered by begin time with the latest first: ranges starting at 10:00 and
			// 12:00 yield the 12:00 group first. The query is lazy, so each enumeration builds new
			// descriptor objects.
			if (timeRangeSplitModeDescriptor.TimeRangeDescriptors.Any())
			{
				return timeRangeSplitModeDescriptor.TimeRangeDescriptors
															   .OrderByDescending(d => d.BeginTimestamp)
															   .Select(d => new SeriesDataFilterDescriptors(
																   new[]
																   {
																	   new TimeRangeSeriesDataFilterDescriptor(
																		   d.BeginTimestamp, d.EndTimestamp, d.Name)
																   },
																   useSharedData));
			}
			// With no ranges, one group is still returned. It holds a single range that begins and
			// ends at DateTime.MinValue and has an empty name.
			return new[]
			   {
				   new SeriesDataFilterDescriptors(
					   new[]
					   {
						   new TimeRangeSeriesDataFilterDescriptor(DateTime.MinValue, DateTime.MinValue, string.Empty)
					   },
					   useSharedData)
			   };
		}
	}
}
