using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// Base class for dynamic measurements with the generic package
/// </summary>
public abstract class GenericDynamicDataItem : GenericDataItem, ILantariaDynamicDataItem
{
    #region private fields
    /// <summary>
    /// May be null; the full spectrum item passes null here and reads its settings from the X
    /// channel instead.
    /// </summary>
    private readonly StandardSamplingSettings m_samplingSettings;
    /// <summary>
    /// Only exposed through StartSpeed; speed availability depends on the end speed alone.
    /// </summary>
    private readonly float? m_startSpeedValue;
    private readonly float? m_endSpeedValue;
    #endregion private fields

    #region properties

    /// <inheritdoc/>
    public ISamplingSettings SamplingSettings => m_samplingSettings;

    /// <inheritdoc />
    public override bool IsSpeedAvailable => m_endSpeedValue.HasValue;

    /// <inheritdoc />
    public override float Speed => m_endSpeedValue.GetValueOrDefault();
    #endregion properties

    #region Additional properties

    /// <summary>
    /// Gets the start speed of the Speed window.
    /// </summary>
    /// <value>The speed.</value>
    public float StartSpeed => m_startSpeedValue.GetValueOrDefault();

    /// <summary>
    /// Gets the end speed of the Speed window.
    /// </summary>
    /// <value>The speed.</value>
    public float EndSpeed => m_endSpeedValue.GetValueOrDefault();

    #endregion

    #region Ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericDynamicDataItem"/> class.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="dataFlags">The flags.</param>
    /// <param name="samplingSettings">The sampling settings.</param>
    /// <param name="startSpeedValue">The start speed value.</param>
    /// <param name="endSpeedValue">The end speed value.</param>
    protected GenericDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, GenericDataFlags dataFlags, StandardSamplingSettings samplingSettings, float? startSpeedValue, float? endSpeedValue) : base(identifier, timeStamp, dataFlags)
    {
        // Stored as given, with no check on start and end speed order.
        m_samplingSettings = samplingSettings;
        m_startSpeedValue = startSpeedValue;
        m_endSpeedValue = endSpeedValue;
    }

    protected GenericDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, GenericDataFlags dataFlags) : this(identifier, timeStamp, dataFlags, null, null, null)
    {
    }

    protected GenericDynamicDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp) : this(identifier, timeStamp, GenericDataFlags.None)
    {
    }
    #endregion
}
