/*
 * Holds one demodulated waveform measurement for protobuf transfer: the amplitude array is stored
 * as given, and per-sample elapsed times and absolute timestamps are computed on demand from the
 * sampling settings, the synchronization index and, when available, the speed. Only the amplitude
 * array is a protobuf member; the demodulation waveform entity is kept outside serialization and
 * reached through Configuration via GetConfiguration/SetConfiguration, so a deserialized item has
 * no entity until one is assigned. SynchronizationIndex is the last sample index, or -1 when there
 * are no amplitudes, and is passed to both time calculations.
 */
namespace ch.AlraBex.Lantaria.Demodulation.Data;

using System;
using System.Linq;

using global::ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

/// <summary>
/// Data container holding waveform values.
/// </summary>
[ProtoContract]
public class DemodulationWaveformDataItem : DemodulationDynamicDataItem, ILantariaWaveformDataItem
{
    #region Private Fields

    /// <summary>
    /// The only serialized field of this class; null means the item carries no measurement and
    /// makes HasMeasurement false.
    /// </summary>
    [ProtoMember(1)]
    private readonly float[] _amplitudeValues;
    [ProtoIgnore]
    private IDemodulationWaveformDataEntity _dataEntity;

    #endregion

    #region Public Properties

    /// <inheritdoc />
    public override DataType DataType => DataType.Waveform;

    /// <inheritdoc />
    public IWaveformDataEntity Configuration
    {
        get => this.GetConfiguration<IWaveformDataEntity>();
        set => this.SetConfiguration(value);
    }

    /// <inheritdoc />
    public override bool HasMeasurement => this._amplitudeValues != null;

    /// <inheritdoc />
    public int PointCount => this._amplitudeValues?.Length ?? 0;

    /// <inheritdoc />
    public float[] AmplitudeValues => this._amplitudeValues;

    /// <inheritdoc />
    public float[] ElapsedTimeValues => this.GetElapsedTimeValues(this.SamplingSettings.Mode);

    /// <inheritdoc />
    public DateTime[] TimeValues => this.GetTimeValues(this.SamplingSettings.Mode);

    /// <inheritdoc />
    public float[] AngleValues => null;

    /// <inheritdoc />
    public int SynchronizationIndex => this.AmplitudeValues?.Length - 1 ?? -1;

    /// <inheritdoc />
    public TimeSpan SynchronizationIndexOffset => TimeSpan.Zero;

    /// <inheritdoc />
    public TimeSpan EndDeltaTime => TimeSpan.Zero;

    #endregion

    #region Construction

    /// <inheritdoc />
    /// <remarks>
    /// Use this constructor to pass values ALREADY rectified.
    /// </remarks>
    public DemodulationWaveformDataItem(
        IDemodulationWaveformDataEntity dataEntity,
        DateTime timestamp,
        DemodulationDataFlags dataFlags,
        float[] amplitudeValues,
        ISamplingSettings samplingSettings,
        bool hasSpeed,
        float startSpeedValue,
        float endSpeedValue)

        : base(dataEntity.Identifier, timestamp, dataFlags, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue)
    {
        // The array is kept by reference, so later changes the caller makes to it show through
        // AmplitudeValues.
        this._dataEntity = dataEntity;
        this._amplitudeValues = amplitudeValues;
    }

    /// <summary>
    /// Creates a <see cref="DemodulationWaveformDataItem"/>.
    /// </summary>
    public DemodulationWaveformDataItem()
    {
    }

    #endregion

    #region Public Methods

    /// <inheritdoc/>
    public bool CanGetElapsedTimeValues(SamplingMode samplingMode)
    {
        // Without amplitudes there is nothing to place on a time axis.
        if (!this.HasMeasurement)
        {
            return false;
        }

        // When the requested mode differs from the item's own sampling mode, conversion needs a
        // known, non-zero speed; e.g. a speed of 0 makes this return false.
        if (this.SamplingSettings.Mode != samplingMode)
        {
            // Working in angle domain
            return this.IsSpeedAvailable && !this.Speed.Equals(0);
        }

        return true;
    }

    /// <inheritdoc/>
    public float[] GetElapsedTimeValues(SamplingMode samplingMode)
    {
        var values = this.AmplitudeValues;

        if (values == null)
        {
            return null;
        }

        // No mode or speed check is made here, CanGetElapsedTimeValues reports whether this
        // conversion is possible; the speed is passed only when IsSpeedAvailable, otherwise null.
        var elapsedTimeValues = LantariaMath.CalculateWaveformElapsedTimeValues(
            samplingMode,
            values.Length,
            this.SamplingSettings,
            this.SynchronizationIndex,
            this.IsSpeedAvailable ? this.Speed : null);

        return elapsedTimeValues;
    }

    /// <inheritdoc/>
    public bool CanGetTimeValues(SamplingMode samplingMode)
    {
        // Absolute times are built from the same offsets as elapsed times, so the same conditions
        // apply.
        return this.CanGetElapsedTimeValues(samplingMode);
    }

    /// <inheritdoc/>
    public DateTime[] GetTimeValues(SamplingMode samplingMode)
    {
        var values = this.AmplitudeValues;

        if (values == null)
        {
            return null;
        }

        // Offsets in seconds are turned into ticks, at 10,000,000 per second, and added to
        // TimeStamp; e.g. 0.5 s becomes 5,000,000 ticks, and any fraction of a tick is dropped by
        // the long cast.
        var times = LantariaMath.CalculateWaveformTimeValues(
             samplingMode,
            values.Length,
            this.SamplingSettings,
            this.SynchronizationIndex,
            TimeSpan.Zero,
            this.EndDeltaTime,
            this.IsSpeedAvailable ? this.Speed : null)
            .Select(offset => (long)(offset * TimeSpan.TicksPerSecond)).ToArray()
            .Select(offsetTick => this.TimeStamp.AddTicks(offsetTick)).ToArray();

        return times;
    }

    #endregion

    #region Protected Methods

    /// <inheritdoc />
    protected override T GetConfiguration<T>()
    {
        // Returns null when no entity is set or it is not a T.
        return this._dataEntity as T;
    }

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration)
    {
        // A configuration that is not an IDemodulationWaveformDataEntity clears the stored entity,
        // so Configuration then reads back null.
        this._dataEntity = configuration as IDemodulationWaveformDataEntity;
    }

    #endregion
}
