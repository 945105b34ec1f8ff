using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// Specialized data item to represent data in cartesian representation
/// </summary>
public class GenericCartesianPairDataItem : GenericStaticDataItem, ILantariaVectorDataItem
{
    #region fields

    private GenericCartesianPairDataEntity m_entity;
    private readonly LantariaCartesianValue? m_value;

    #endregion fields

    #region properties
    /// <summary>
    /// Indicates that this data item has a measurement
    /// </summary>
    public override bool HasMeasurement => m_value.HasValue;

    /// <summary>
    /// Gets the value
    /// </summary>
    public LantariaCartesianValue Value => m_value ?? new LantariaCartesianValue(0, 0);

    /// <summary>
    /// With no measurement the polar view is zero amplitude and zero phase, matching the zero
    /// cartesian fallback instead of throwing.
    /// </summary>
    LantariaPolarValue ILantariaVectorDataItem.Value => m_value?.ConvertToPolar() ?? new LantariaPolarValue(0f, 0f);

    #endregion properties

    #region ILantariaCartesianValuesDataItem Members

    /// <summary>
    /// Gets the cartesian value
    /// </summary>
    public LantariaCartesianValue CartesianValue => Value;

    IVectorDataEntity ILantariaVectorDataItem.Configuration
    {
        // The entity is returned through a type test, so a configuration that is not a vector
        // entity comes back as null.
        get { return GetConfiguration<IVectorDataEntity>(); }
        set { SetConfiguration(value); }
    }

    #endregion ILantariaCartesianValuesDataItem Members

    #region ILantariaDataItem Members

    /// <summary>
    /// Gets the data type.
    /// </summary>
    /// <value>The data type.</value>
    public override DataType DataType => DataType.Cartesian;

    #endregion ILantariaDataItem Members

    #region ctor
    /// <summary>
    /// Initializes a new instance of the <see cref="GenericCartesianPairDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="value">The value.</param>
    /// <param name="dataFlags">The data value flags.</param>
    /// <param name="speed">The speed [rpm].</param>
    public GenericCartesianPairDataItem(GenericCartesianPairDataEntity entity, DateTime timeStamp, LantariaCartesianValue? value, GenericDataFlags dataFlags = GenericDataFlags.None, float? speed = null) : base(entity.Identifier, timeStamp, dataFlags, speed)
    {
        m_entity = entity;
        m_value = value;
    }
    #endregion ctor

    #region methods
    /// <summary>
    /// Returns null when the held entity is not of the requested type; callers must handle that.
    /// </summary>
    protected override T? GetConfiguration<T>() where T : class
    {
        return m_entity as T;
    }
    protected override void SetConfiguration<T>(T configuration) where T : class
    {
        // Anything that is not a GenericCartesianPairDataEntity, including null, clears the entity
        // rather than being rejected.
        m_entity = configuration as GenericCartesianPairDataEntity;
    }
    #endregion
}
