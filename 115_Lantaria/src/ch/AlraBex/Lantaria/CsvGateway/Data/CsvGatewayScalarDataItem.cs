using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.CsvGateway.Data;

/// <summary>
/// CsvGateway device measurement data item for a scalar value
/// </summary>
[ProtoContract]
public sealed class CsvGatewayScalarDataItem : CsvGatewayStaticDataItem, ILantariaScalarDataItem
{
    #region private fields

    /// <summary>
    /// The measured value
    /// </summary>
    [ProtoMember(1)] private readonly float? _value;

    /// <summary>
    /// The configuration used by the instance of this <see cref="CsvGatewayScalarDataItem"/>
    /// </summary>
    [ProtoIgnore]
    private CsvGatewayScalarDataEntity? _configuration;

    #endregion

    #region private const fields

    /// <summary>
    /// Byte count of one float value; it is added to DataSize only when a measurement is present.
    /// </summary>
    private const int SERIALIZATION_DATA_SIZE = 4;

    #endregion

    #region public

    /// <summary>
    /// The measured value
    /// </summary>
    public float Value => _value ?? default;

    /// <inheritdoc/>
    public IStaticDataEntity? Configuration => _configuration;

    #endregion

    #region ILantariaDataItem

    /// <inheritdoc/>
    public override DataType DataType => DataType.Scalar;

    /// <inheritdoc/>
    public override bool HasMeasurement => _value != null;

    /// <summary>
    /// The size required, in bytes, to store or to transmit the instance
    /// </summary>
    /// <remarks>This is used to approximate the load on the memory of the server. Therefore the count
    /// should only reflect the important data contained within the item. The general memory footprint
    /// should be considered as constant and is therefore not taken into account.</remarks>
    public override long DataSize
    {
        // Example: with a value the size is base.DataSize + 4; without one it is base.DataSize.
        get
        {
            if (_value == null)
                return base.DataSize;
            return base.DataSize + SERIALIZATION_DATA_SIZE;
        }
    }

    #endregion

    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="CsvGatewayScalarDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity<see cref="CsvGatewayScalarDataEntity"/></param>
    /// <param name="timeStamp">The timeStamp<see cref="DateTime"/></param>
    /// <param name="value">The value<see cref="float"/></param>
    /// <param name="dataFlags">The dataFlags<see cref="CsvGatewayDataFlags"/></param>
    public CsvGatewayScalarDataItem(CsvGatewayScalarDataEntity entity, DateTime timeStamp, float? value,
        CsvGatewayDataFlags dataFlags, float? speed)
        : this(entity.Identifier, timeStamp, value, dataFlags, speed)
    {
        // Keeps a reference to the entity; it is not serialized, so a deserialized item has no
        // configuration until SetConfiguration is called.
        _configuration = entity;
    }

    public CsvGatewayScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value,
        CsvGatewayDataFlags dataFlags, float? speed)
        : base(identifier, timeStamp, dataFlags, speed)
    {
        _value = value;
    }

    /// <remarks>intended to be used by deserializers</remarks>
    public CsvGatewayScalarDataItem()
    {
    }

    #endregion

    #region implementations LantariaDataItemBase<IScalarDataEntity>

    /// <summary>
    /// Returns null when the stored configuration is absent or not of type T.
    /// </summary>
    protected override T GetConfiguration<T>()
    {
        return _configuration as T;
    }

    protected override void SetConfiguration<T>(T configuration)
    {
        // Any configuration that is not a CsvGatewayScalarDataEntity is silently stored as null.
        _configuration = configuration as CsvGatewayScalarDataEntity;
    }

    #endregion

    #region ILantariaScalarDataItem

    /// <summary>
    /// Explicit implementation routed through the same typed get and set as the other configuration
    /// accessors.
    /// </summary>
    IScalarDataEntity? ILantariaScalarDataItem.Configuration
    {
        get => GetConfiguration<IScalarDataEntity>();
        set => SetConfiguration(value);
    }

    #endregion

    /// <summary>
    /// Appends the value after the base text; a missing measurement prints as 0.
    /// </summary>
    public override string ToString()
    {
        return $"{base.ToString()},{Value}";
    }
}
