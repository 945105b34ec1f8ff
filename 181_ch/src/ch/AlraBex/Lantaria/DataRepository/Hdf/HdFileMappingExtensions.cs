using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	internal static class HdFileMappingExtensions
	{
		public static bool IsTimeRangeOverlaping(this IHdFileMapping fileMapping, IHdFileMapping otherFileMapping)
		{
			return new TimeRange(fileMapping.TimeRangeFrom, fileMapping.TimeRangeTo).IsTimeRangeOverlaping(new TimeRange(otherFileMapping.TimeRangeFrom, otherFileMapping.TimeRangeTo));
		}
	}
}
