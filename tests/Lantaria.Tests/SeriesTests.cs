using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series;
using Xunit;

namespace Lantaria.Tests
{
    public class SeriesTests
    {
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
    }
}
