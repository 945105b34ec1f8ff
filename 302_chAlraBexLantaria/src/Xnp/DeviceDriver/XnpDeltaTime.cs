/*
 * Holds a float count of seconds as a TimeSpan, converted by FromSecondsWithMaximumPrecision.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using Extension;

public readonly struct XnpDeltaTime
{
    public XnpDeltaTime(float deltaTimeInSeconds)
    {
        DeltaTime = TimeSpanExtension.FromSecondsWithMaximumPrecision(deltaTimeInSeconds);
    }

    public TimeSpan DeltaTime { get; }
}
