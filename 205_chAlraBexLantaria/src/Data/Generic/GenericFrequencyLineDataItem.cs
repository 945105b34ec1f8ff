using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// Represents a frequency line data item with the generic package
/// </summary>
public class GenericFrequencyLineDataItem : GenericStaticDataItem, ILantariaFrequencyLineDataItem
{
    #region private fields

    private GenericFrequencyLineDataEntity m_entity;
    private readonly LantariaFrequencyLineValue? m_value;

    #endregion

    #region properties
    /// <summary>
    /// Indicates that this data item as a measurement
    /// </summary>
    public override bool HasMeasurement => m_value.HasValue;

    /// <summary>
    /// Gets the value from the configuration
    /// </summary>
    public LantariaFrequencyLineValue Value => m_value ?? new LantariaFrequencyLineValue(0, 0);

    #endregion

    #region ILantariaStaticDataItem Members

    IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
    {
        // Null when the stored entity does not implement IFrequencyLineDataEntity.
        get { return GetConfiguration<IFrequencyLineDataEntity>(); }
        set { SetConfiguration(value); }
    }

    #endregion ILantariaStaticDataItem Members

    #region ILantariaDataItem Members

    /// <summary>
    /// Gets the data type.
    /// </summary>
    /// <value>The data type.</value>
    public override DataType DataType => DataType.FrequencyLine;

    #endregion ILantariaDataItem Members

    #region ctor
    /// <summary>
    /// Initializes a new instance of the <see cref="GenericFrequencyLineDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="value">The value in case the measurement is told to be valid</param>
    /// <param name="dataFlags">The data flags.</param>
    /// <param name="speed">The speed [rpm].</param>
    public GenericFrequencyLineDataItem(GenericFrequencyLineDataEntity entity, DateTime timeStamp, LantariaFrequencyLineValue? value, GenericDataFlags dataFlags = GenericDataFlags.None, float? speed = null) : base(entity.Identifier, timeStamp, dataFlags, speed)
    {
        m_entity = entity;
        m_value = value;
    }
    #endregion Ctor

    #region methods
    /// <summary>
    /// Returns null when the held entity is not of the requested type.
    /// </summary>
    protected override T? GetConfiguration<T>() where T : class
    {
        return m_entity as T;
    }
    protected override void SetConfiguration<T>(T configuration) where T : class
    {
        // Anything that is not a GenericFrequencyLineDataEntity, including null, clears the
        // entity.
        m_entity = configuration as GenericFrequencyLineDataEntity;
    }
    #endregion
}
