using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataManagement.Common;
using Xunit;

namespace Lantaria.Tests
{
	public class DataManagementTests
	{
		[Fact]
		public void PurgeKeepingTheLastThreeDaysRemovesOnlyWhatIsOlder()
		{
			TimeRangeOptions purgeRange = new TimeRangeOptions
			{
				AlignRelativeTimePeriods = false,
				TimeRangeOption = TimeRangeOption.LastXDuration,
				LastXValue = new Duration(3, DurationUnit.Day),
				IsRelativeTimeRangeInverted = true
			};
			DateTime executionTime = new DateTime(2024, 5, 10, 12, 0, 0, DateTimeKind.Utc);

			var purged = DataManagementHelper.CalculateAbsoluteUtcTimeRange(purgeRange, executionTime);

			Assert.Equal(DateTime.MinValue.ToUniversalTime(), purged.Min);
			Assert.Equal(executionTime.AddDays(-3), purged.Max);
			DateTime older = executionTime.AddDays(-4);
			DateTime kept = executionTime.AddDays(-2);
			Assert.True(older >= purged.Min && older <= purged.Max);
			Assert.False(kept >= purged.Min && kept <= purged.Max);
		}
	}
}
