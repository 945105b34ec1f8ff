using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using Xunit;
using ClientDataFilter = ch.AlraBex.Lantaria.Client.Filters.Data.DataFilter;
using CommonDataFilter = ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.DataFilter;

namespace Lantaria.Tests
{
    public class ClientFilterTests
    {
        [Fact]
        public void HistoricalPeriodSelectsTheSeriesPointsInsideItAndSurvivesSaving()
        {
            var start = new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc);
            var filter = new ClientDataFilter();
            var criterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Historical };
            criterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.SpecificPeriod;
            criterion.HistoricalTimeRangeCriterion.SpecificPeriods = new List<TimeRange> { new TimeRange(start, start.AddHours(2)) };
            filter.TimeRangeCriteria.Add(criterion);
            filter.TimeRangeCriteria.Add(new TimeRangeCriterion { Enabled = false, TimeRangeSelectionMode = TimeRangeSelectionMode.Live });

            Assert.True(filter.ValidateFilter(out TimeRangeSelectionMode? mode));
            Assert.Equal(TimeRangeSelectionMode.Historical, mode);

            var series = Enumerable.Range(0, 24).Select(i => start.AddHours(-3).AddMinutes(30 * i)).ToList();
            Assert.Equal(Enumerable.Range(0, 5).Select(i => start.AddMinutes(30 * i)), Apply(filter, series));

            var serializer = new XmlSerializer(typeof(ClientDataFilter));
            var xml = new StringWriter();
            serializer.Serialize(xml, filter);
            var loaded = (ClientDataFilter)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal(Apply(filter, series), Apply(loaded, series));
        }

        [Fact]
        public void ClonedBufferSizeCriterionStillLoadsTheMostRecentItems()
        {
            var criterion = new TimeRangeCriterion { Enabled = true, TimeRangeSelectionMode = TimeRangeSelectionMode.Historical };
            criterion.HistoricalTimeRangeCriterion.HistoricalMode = HistoricalTimeRangeCriterionMode.BufferSize;
            criterion.HistoricalTimeRangeCriterion.BufferSize = 250;
            var filter = new ClientDataFilter();
            filter.TimeRangeCriteria.Add(criterion.Clone());

            var extracted = (CommonDataFilter)filter.ExtractFilter();
            Assert.Equal(250, Assert.Single(extracted.Constraints.OfType<MostRecentConstraint>()).Count);
        }

        [Fact]
        public void EditingAClonedFilterLeavesTheOriginalConstraintsAlone()
        {
            var entity = new LantariaDataEntityIdentifier(Guid.NewGuid(), 1);
            var filter = new CommonDataFilter();
            filter.AddDataEntityConstraint(entity, new MostRecentConstraint(10));

            filter.Clone().AddDataEntityConstraint(entity, new MostRecentConstraint(20));

            Assert.Single(filter.DataEntityConstraints[entity]);
        }

        [Fact]
        public void ReadOnlyViewKeepsAnExcludedBound()
        {
            var start = new DateTime(2020, 3, 1, 10, 0, 0, DateTimeKind.Utc);
            var range = new TimeRange(start, start.AddHours(1)) { IncludeMax = false };

            Assert.False(range.ReadOnlyRange.IsValueInRange(range.Max));
            Assert.True(range.ReadOnlyRange.IsValueInRange(range.Min));
        }

        private static IEnumerable<DateTime> Apply(ClientDataFilter filter, IEnumerable<DateTime> series)
        {
            var extracted = (CommonDataFilter)filter.ExtractFilter();
            Assert.True(extracted.TryGetDataFilterTimeRanges(out var ranges));
            return series.Where(t => ranges.Any(r => r.IsValueInRange(t))).ToList();
        }
    }
}
