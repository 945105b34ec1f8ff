/*
 * Builds the sample indexes of key-phasor marks, one per shaft revolution, stepping backward and
 * forward from a synchronization index within a buffer of pointCount samples. The step depends on
 * the sampling mode, and an empty array comes back when the synchronization index or point count
 * is zero or negative, or when order-tracked data lacks a positive speed.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Client.Series;

internal static class SeriesKeyPhasorIndexCalculatorExtensions
{
  internal static IEnumerable<int> CalculateKeyPhasorIndexes(ISamplingSettings samplingSettings, bool isSpeedAvailable,
    float speed, int synchronizationIndex, int pointCount)
  {
    if (samplingSettings == null)
      throw new ArgumentNullException(nameof(samplingSettings));

    var indexes = new List<int>();

    if (synchronizationIndex <= 0 || pointCount <= 0)
      return indexes.ToArray();

    switch (samplingSettings.Mode)
    {
      case SamplingMode.OrderTracked:

        if (isSpeedAvailable && speed > 0)
        {
          var period = 1f / speed;
          var sampleRateInSeconds = 1f / samplingSettings.Rate;
          // Delta is samples per revolution, i.e. Rate / speed; e.g. speed 50, Rate 1000 gives
          // delta 20, so synchronizationIndex 45 with pointCount 100 yields 45, 25, 5, then 65,
          // 85.
          var delta = period / sampleRateInSeconds;

          for (float i = synchronizationIndex; i >= 0; i -= delta)
          {
            var currentIndex = (int)Math.Round(i, 0);

            if (currentIndex < pointCount)
              indexes.Add(currentIndex);
          }

          for (float i = synchronizationIndex + delta; i < pointCount; i += delta)
            indexes.Add((int)Math.Round(i, 0));
        }

        break;

      case SamplingMode.FixedFrequency:
        // In fixed-frequency mode the step is the Rate value itself, again walking backward to
        // zero and then forward below pointCount.
        for (float i = synchronizationIndex; i >= 0; i -= samplingSettings.Rate)
          indexes.Add((int)Math.Round(i, 0));

        for (float i = synchronizationIndex + samplingSettings.Rate; i < pointCount; i += samplingSettings.Rate)
          indexes.Add((int)Math.Round(i, 0));

        break;
    }

    return indexes.ToArray();
  }
}
