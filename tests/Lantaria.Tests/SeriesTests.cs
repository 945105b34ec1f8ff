using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using Xunit;

namespace Lantaria.Tests
{
    public class SeriesTests
    {
        private class TimestampRecordingExtractor : DynamicTimeArrayBasedSeriesDimensionExtractor
        {
            public TimestampRecordingExtractor()
                : base(null, null)
            {
            }

            public DateTime? ExtractedTimestamp { get; private set; }

            protected override void ExtractAllValues()
            {
                ExtractedTimestamp = RequestedTimestamp;
            }

            protected override SeriesDimensionDateTime CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
            {
                return null;
            }
        }

        [Fact]
        public void CursorValueFindsItsPlaceOnTheCurveAndBackWithoutBridgingGaps()
        {
            var amplitudes = new List<float> { 10f, 20f, 15f, float.NaN, 30f, 40f };

            Assert.Equal(IndexMode.OnDataPoint, SeriesHelper.GetIndexFromArray(15f, amplitudes, out double index));
            Assert.Equal(2, index);

            Assert.Equal(IndexMode.BetweenTwoPoints, SeriesHelper.GetIndexFromArray(18f, amplitudes, out index));
            Assert.Equal(0.8, index, 5);
            Assert.True(SeriesHelper.GetValueFromIndex(index, amplitudes, out float value));
            Assert.Equal(18f, value, 4);

            Assert.Equal(IndexMode.OutOfRange, SeriesHelper.GetIndexFromArray(25f, amplitudes, out index));
            Assert.True(double.IsNaN(index));
            Assert.False(SeriesHelper.GetValueFromIndex(2.5, amplitudes, out value));

            Assert.Equal(IndexMode.OnDataPoint, SeriesHelper.GetIndexFromArray(35f, amplitudes, out index, true));
            Assert.Equal(4, index);
        }

        [Fact]
        public void AnUpdatedWaveformIsExtractedAtItsNewRequestedTimestamp()
        {
            var extractor = new TimestampRecordingExtractor();
            var requested = new DateTime(2024, 1, 1, 12, 0, 0);

            extractor.UpdateDataItem(null, requested);

            Assert.Equal(requested, extractor.ExtractedTimestamp);
        }

        [Fact]
        public void RotorPoleNumbersAreKeptInOrderTrackedSampling()
        {
            ISamplingSettings sampling = Fake<ISamplingSettings>.Create((member, arguments) => SamplingMode.OrderTracked);
            ILantariaRotorDataItem item = Fake<ILantariaRotorDataItem>.Create((member, arguments) =>
                member == "get_SamplingSettings" ? sampling : member == "get_PoleValues" ? new[] { 1, 2, 3 } : (object)false);

            Assert.Equal(new[] { 1f, 2f, 3f }, RotorDataSeriesHelper.GetPoleValues(item));
        }

        [Fact]
        public void AnExcludedFixedMaximumIndexStaysPutWhenTheSeriesIsRefreshed()
        {
            ISeries1Index series = Fake<ISeries1Index>.Create((member, arguments) =>
            {
                switch (member)
                {
                    case "get_HasData":
                        return true;
                    case "get_PointCount":
                        return 10;
                    case "GetIndex":
                        arguments[1] = double.NaN;
                        return IndexMode.OutOfRange;
                    default:
                        return null;
                }
            });
            ISeriesDimension dimension = Fake<ISeriesDimension>.Create((member, arguments) => series);
            var limitation = new Series1IndexDataLimitation<float, float>(dimension, 1f, 8, true, false);

            limitation.Refresh();
            limitation.Refresh();

            Assert.Equal(0, limitation.MinIndex);
            Assert.Equal(7, limitation.MaxIndex);
        }
    }
}
