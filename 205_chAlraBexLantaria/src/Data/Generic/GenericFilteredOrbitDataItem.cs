/*
 * Holds one filtered orbit measurement as amplitude and phase for the X and Y channels, and turns
 * it into waveforms when they are read. The orbit entity supplies the point count, the per-axis
 * frequency and rectifiers, and the sensor orientations. The sampling settings and speed live in
 * the dynamic base class. XMeasuredValues and YMeasuredValues each pass the stored amplitude and
 * phase, with the time axis from GetTimeValues, to LantariaMath. GetCalculatedPoints then combines
 * both waveforms into cartesian points. Nothing is cached, so every read recomputes the arrays.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// Specialized data item of orbit measurements with the <see cref="GenericPackage"/>
/// </summary>
public class GenericFilteredOrbitDataItem : GenericDynamicDataItem, ILantariaOrbitDataItem
{
    #region private fields
    /// <summary>
    /// SetConfiguration replaces this entity and stores null when given another entity type;
    /// PointCount then falls back to 0.
    /// </summary>
    private GenericFilteredOrbitDataEntity m_entity;

    /// <summary>
    /// When false, the amplitude and phase properties and DataSize report 0, although the raw
    /// fields keep their constructor values.
    /// </summary>
    private readonly bool m_hasMeasurement;
    private readonly float m_xAmplitude;
    private readonly float m_xPhase;
    private readonly float m_yAmplitude;
    private readonly float m_yPhase;

    #endregion

    #region ILantariaOrbitDataItem Members

    IOrbitDataEntity ILantariaOrbitDataItem.Configuration
    {
        // Resolves through GetConfiguration, so the result is null unless the stored entity also
        // implements IOrbitDataEntity.
        get { return GetConfiguration<IOrbitDataEntity>(); }
        set { SetConfiguration(value); }
    }

    #endregion ILantariaOrbitDataItem Members

    #region ILantariaDataItem Members

    /// <summary>
    /// Gets the data type
    /// </summary>
    public override DataType DataType => DataType.Orbit;

    /// <inheritdoc />
    public override bool HasMeasurement => m_hasMeasurement;

    /// <inheritdoc />
    public float XAmplitude => m_hasMeasurement ? m_xAmplitude : 0;

    /// <inheritdoc />
    public float XPhase => m_hasMeasurement ? m_xPhase : 0;

    /// <inheritdoc />
    public float YAmplitude => m_hasMeasurement ? m_yAmplitude : 0;

    /// <inheritdoc />
    public float YPhase => m_hasMeasurement ? m_yPhase : 0;

    /// <inheritdoc />
    public override long DataSize => m_hasMeasurement ? sizeof(float) * 2 * 2 : 0;
    #endregion ILantariaDataItem Members

    #region properties
    /// <inheritdoc />
    public int PointCount => m_entity?.PointCount ?? 0;

    /// <inheritdoc />
    public float[] XMeasuredValues
    {
        get
        {
            // Recomputed on every read: the X amplitude and phase are expanded over PointCount
            // samples along TimeValues, using the speed only when IsSpeedAvailable, plus the X
            // frequency and rectifiers from the entity. The raw fields are used whether or not a
            // measurement exists.
            return LantariaMath.ComputeOrbitAmplitudesValues(
                SamplingSettings.Mode,
                PointCount,
                TimeValues,
                IsSpeedAvailable,
                Speed,
                m_xAmplitude,
                m_xPhase,
                m_entity.XFrequency,
                m_entity.XVector.MeasuredDataRectifier,
                m_entity.XVector.PhaseMeasuredDataRectifier);
        }
    }

    /// <inheritdoc />
    public float[] YMeasuredValues
    {
        get
        {
            // Same computation as XMeasuredValues, with the Y amplitude, phase, frequency and
            // rectifiers.
            return LantariaMath.ComputeOrbitAmplitudesValues(
                SamplingSettings.Mode,
                PointCount,
                TimeValues,
                IsSpeedAvailable,
                Speed,
                m_yAmplitude,
                m_yPhase,
                m_entity.YFrequency,
                m_entity.YVector.MeasuredDataRectifier,
                m_entity.YVector.PhaseMeasuredDataRectifier);
        }
    }

    /// <inheritdoc />
    public float[] TimeValues => GetTimeValues(SamplingSettings.Mode);
    #endregion

    #region Additional properties

    /// <inheritdoc/>
    public int SynchronizationIndex => PointCount - 1;

    #endregion Additional properties

    #region ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericFilteredOrbitDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="hasMeasurement">if set to <c>true</c> [has measurement].</param>
    /// <param name="xAmplitude">The x amplitude.</param>
    /// <param name="xPhase">The x phase.</param>
    /// <param name="yAmplitude">The y amplitude.</param>
    /// <param name="yPhase">The y phase.</param>
    /// <param name="speed">The speed [rpm].</param>
    /// <param name="flags">The flags.</param>
    /// <param name="samplingSettings">The sampling settings.</param>
    public GenericFilteredOrbitDataItem(
        GenericFilteredOrbitDataEntity entity,
        DateTime timeStamp,
        bool hasMeasurement,
        float xAmplitude,
        float xPhase,
        float yAmplitude,
        float yPhase,
        float? speed,
        GenericDataFlags flags,
        StandardSamplingSettings samplingSettings) : base(entity.Identifier, timeStamp, flags, samplingSettings, null, speed)
    {
        // The base call above passes speed as the end speed and no start speed, so
        // IsSpeedAvailable and Speed reflect this speed argument.
        m_entity = entity;
        m_hasMeasurement = hasMeasurement;
        m_xAmplitude = xAmplitude;
        m_yAmplitude = yAmplitude;
        m_xPhase = xPhase;
        m_yPhase = yPhase;
    }
    #endregion

    #region methods
    /// <inheritdoc />
    public float[] GetTimeValues(SamplingMode samplingMode)
    {
        var points = PointCount;
        var samplingSettings = SamplingSettings;
        // PointCount - 1 marks the last sample as the synchronization point; for example, 256
        // points give index 255.
        var synchronizationIndex = SynchronizationIndex;

        // Passes null instead of the default 0 when no speed was measured.
        var speedValue = IsSpeedAvailable ? Speed : (float?)null;
        // The trailing 0f is passed to LantariaMath unchanged.
        return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, points, samplingSettings, synchronizationIndex, speedValue, 0f);
    }

    /// <inheritdoc />
    public bool CanGetTimeValues(SamplingMode samplingMode)
    {
        if (!HasMeasurement)
        {
            return false;
        }
        // A mode other than the configured one needs a speed that is both available and nonzero;
        // the configured mode succeeds whenever a measurement exists.
        if (SamplingSettings.Mode != samplingMode)
        {
            if (!IsSpeedAvailable)
            {
                return false;
            }
            if (Speed.Equals(0f))
            {
                return false;
            }
        }
        return true;
    }

    /// <inheritdoc />
    public LantariaCartesianValue[] GetCalculatedPoints()
    {
        // Reads XMeasuredValues and YMeasuredValues, each of which rebuilds its waveform and time
        // axis, and pairs them with the two sensor orientations.
        return LantariaMath.CalculateToCartesian(XMeasuredValues, m_entity.XSensorOrientation, YMeasuredValues, m_entity.YSensorOrientation);
    }

    protected override T? GetConfiguration<T>() where T : class
    {
        return m_entity as T;
    }

    /// <summary>
    /// The as cast stores null when the configuration is of another type.
    /// </summary>
    protected override void SetConfiguration<T>(T configuration) where T : class
    {
        m_entity = configuration as GenericFilteredOrbitDataEntity;
    }
    #endregion
}
