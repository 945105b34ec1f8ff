using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataManagement.Summary;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;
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

		[Fact]
		public void WritingASummaryFileKeepsTheSiteTimeZone()
		{
			var manager = TimestampTimeZoneReferenceManager.Instance;
			TimeZoneInfo previous = manager.CurrentSiteTimeZoneInfo;
			TimeZoneInfo site = TimeZoneInfo.CreateCustomTimeZone("Site", TimeSpan.FromHours(2), "Site", "Site");
			var none = new Tuple<DataRepositoryContentIdentifier, DataType>[0];
			string file = Path.GetTempFileName();
			try
			{
				manager.CurrentSiteTimeZoneInfo = site;
				new DataRepositorySummary("Copy", "Total", "Count", none, false).WriteSummaryToFile(file);
				Assert.Same(site, manager.CurrentSiteTimeZoneInfo);
				new DataRepositorySummaryFlatFile("Copy", "Total", "Count", none).WriteSummaryToFile(file);
				Assert.Same(site, manager.CurrentSiteTimeZoneInfo);
				new DataRepositorySummaryJson("Copy", none, false).WriteSummaryToFile(file);
				Assert.Same(site, manager.CurrentSiteTimeZoneInfo);
			}
			finally
			{
				manager.CurrentSiteTimeZoneInfo = previous ?? TimeZoneInfo.Utc;
				File.Delete(file);
			}
		}

		private sealed class RecordingCsvImporter : DataRepositoryCsvImporter
		{
			public readonly List<string> Written = new List<string>();

			public override List<LantariaConfiguration> CurrentConfigurations { get; set; }

			protected override int MaxInputStreamSize => int.MaxValue;

			public override IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport() => new Tuple<DataRepositoryContentIdentifier, DataType>[0];

			public override void Dispose()
			{
			}

			protected override Stream CreateNewStream(DataRepositoryContentIdentifier contentIdentifier) => new MemoryStream();

			protected override void Write(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream)
			{
				using (var reader = new StreamReader(inputStream))
				{
					Written.Add(reader.ReadToEnd());
				}
			}
		}

		[Fact]
		public void FlushWritesThePendingCsvRowsOnce()
		{
			string csv = Path.GetTempFileName();
			File.WriteAllText(csv, "Value\n1\n", new UTF8Encoding(true));
			var identifier = new DataRepositoryContentIdentifier(Guid.NewGuid(), "Scalar", false);
			var package = new CsvTransferablePackage(identifier, new (LantariaConfigurationIdentifier, int)[0], csv, 1, null, null, false);
			var importer = new RecordingCsvImporter();
			try
			{
				importer.TryImport(package, new IDataReductionDescriptor[0], out _, out _, out _);
				importer.Flush();
				importer.Flush();
				Assert.Equal(new[] { "Value\n1\n" }, importer.Written);
			}
			finally
			{
				package.Dispose();
			}
		}
	}
}
