/*
 * Holds one waveform measurement for a generic waveform entity: an amplitude array, plus the
 * timestamp, flags, sampling settings and optional speeds that are passed to the base item.
 * Elapsed and absolute time axes are recomputed by LantariaMath on every access. The inputs are
 * the point count, the sampling settings, a synchronization index at the last sample and the speed
 * when one is available. Absolute times are seconds turned into ticks and added to the item's
 * timestamp. The short constructor leaves the amplitudes null, so HasMeasurement is false and both
 * time axes are null.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic;

public class GenericWaveformDataItem : GenericDynamicDataItem, ILantariaWaveformDataItem
{
    public override DataType DataType => DataType.Waveform;

    public new GenericWaveformDataEntity Configuration { get; private set; }

    IWaveformDataEntity ILantariaWaveformDataItem.Configuration
    {
        // Goes through the overridden GetConfiguration, which casts the stored entity to the
        // requested interface.
        get => GetConfiguration<IWaveformDataEntity>();
        set => SetConfiguration(value);
    }

    public override bool HasMeasurement => AmplitudeValues != null;

    public float[] AmplitudeValues { get; }

    /// <summary>
    /// Both time properties use the item's own sampling mode, and each read builds a new array.
    /// </summary>
    public float[] ElapsedTimeValues => GetElapsedTimeValues(SamplingSettings.Mode);

    public DateTime[] TimeValues => GetTimeValues(SamplingSettings.Mode);

    public float[] AngleValues => null;

    /// <summary>
    /// Points at the last sample: 1024 points give 1023, and no data gives -1.
    /// </summary>
    public int SynchronizationIndex => AmplitudeValues?.Length - 1 ?? -1;

    public int PointCount => AmplitudeValues?.Length ?? 0;

    public TimeSpan SynchronizationIndexOffset => TimeSpan.Zero;

    public TimeSpan EndDeltaTime => TimeSpan.Zero;

    public GenericWaveformDataItem(GenericWaveformDataEntity entity, DateTime timeStamp, GenericDataFlags dataFlags,
        float[] values, StandardSamplingSettings samplingSettings,
        float? startSpeedValue = default(float?), float? endSpeedValue = default(float?))
        : base(entity.Identifier, timeStamp, dataFlags, samplingSettings, startSpeedValue, endSpeedValue)
    {
        Configuration = entity;
        AmplitudeValues = values;
    }

    public GenericWaveformDataItem(GenericWaveformDataEntity entity, DateTime timeStamp)
        : base(entity.Identifier, timeStamp, GenericDataFlags.None)
    {
        Configuration = entity;
    }

    /// <summary>
    /// Data recorded in the requested mode always qualify. A different mode needs an available,
    /// non-zero speed. Example: fixed-frequency data asked for in another mode with speed 0 gives
    /// false.
    /// </summary>
    public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
    {
        if (HasMeasurement)
        {
            // Speed is only read once IsSpeedAvailable is true, because && evaluates left to
            // right.
            if (SamplingSettings.Mode != samplingMode) return IsSpeedAvailable && !Speed.Equals(0f);
            return true;
        }

        return false;
    }

    public float[] GetElapsedTimeValues(SamplingMode samplingMode)
    {
        if (AmplitudeValues == null) return null;
        var mode = samplingMode;
        var pointCount = AmplitudeValues.Length;
        var samplingSettings = SamplingSettings;
        var synchronizationIndex = SynchronizationIndex;
        // The speed is passed only when available and otherwise as null.
        return LantariaMath.CalculateWaveformElapsedTimeValues(mode, pointCount, samplingSettings, synchronizationIndex,
            IsSpeedAvailable ? new float?(Speed) : null);
    }

    public DateTime[] GetTimeValues(SamplingMode samplingMode)
    {
        if (AmplitudeValues == null) return null;
        var mode = samplingMode;
        var pointCount = AmplitudeValues.Length;
        var samplingSettings = SamplingSettings;
        var synchronizationIndex = SynchronizationIndex;
        var synchronizationIndexOffset = TimeSpan.Zero;
        var endDeltaTime = EndDeltaTime;
        return LantariaMath.CalculateWaveformTimeValues(mode, pointCount, samplingSettings, synchronizationIndex,
                synchronizationIndexOffset, endDeltaTime, IsSpeedAvailable ? new float?(Speed) : null)
            .Select(o => (long)(o * 1E+07f)).ToArray().Select(o => TimeStamp.AddTicks(o)).ToArray();
    }

    public bool CanGetTimeValues(SamplingMode samplingMode)
    {
        return CanGetElapsedTimeValues(samplingMode);
    }

    protected override T GetConfiguration<T>()
    {
        return Configuration as T;
    }

    protected override void SetConfiguration<T>(T configuration)
    {
        // A configuration of any other type turns into null through as, which clears Configuration
        // instead of throwing.
        Configuration = configuration as GenericWaveformDataEntity;
    }
}
