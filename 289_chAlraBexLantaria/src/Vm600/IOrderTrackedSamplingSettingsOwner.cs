/*
 * Adds order-tracked sampling to sampling-settings and speed-reference owners. It exposes points
 * per rotation and a waveform average count, plus the available points-per-rotation values as
 * floats even though the current value is an int.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600
{
    public interface IOrderTrackedSamplingSettingsOwner : ISamplingSettingsOwner, ISpeedReferenceOwner
    {
        int PointsPerRotation { get; }

        int WaveformAverageNumber { get; }

        IEnumerable<float> OrderTrackedAvailablePointsPerRotationValues { get; }
    }
}
