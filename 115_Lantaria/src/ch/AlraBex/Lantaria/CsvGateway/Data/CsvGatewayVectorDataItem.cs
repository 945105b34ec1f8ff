using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.CsvGateway.Data;

/// <summary>
/// CsvGateway device measurement data item for a vector value
/// </summary>
[ProtoContract]
public class CsvGatewayVectorDataItem : CsvGatewayStaticDataItem, ILantariaVectorDataItem
{
    #region private fields

    /// <summary>
    /// Measured value
    /// </summary>
    [ProtoMember(1)] private readonly LantariaPolarValue? _value;

    /// <summary>
    /// The configuration used by the instance of this <see cref="CsvGatewayVectorDataItem"/>
    /// </summary>
    [ProtoIgnore]
    private CsvGatewayVectorDataEntity? _configuration;

    /// <summary>
    /// Byte count of the two components of the polar value; it is added only when a measurement is
    /// present.
    /// </summary>
    private const int SERIALIZATION_DATA_SIZE = 8;

    #endregion

    #region public

    /// <summary>
    /// The measured value
    /// </summary>
    public LantariaPolarValue Value => _value ?? new LantariaPolarValue(0, 0);

    /// <summary>
    /// The measured Value as a <see cref="LantariaCartesianValue"/>. 
    /// </summary>
    /// <remarks>Use this for serialization</remarks>
    public LantariaCartesianValue CartesianValue => _value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

    /// <inheritdoc/>
    public IStaticDataEntity? Configuration => _configuration;

    /// <inheritdoc/>
    IVectorDataEntity? ILantariaVectorDataItem.Configuration
    {
        // Both accessors go through the typed helpers; a setter value of the wrong type clears the
        // configuration.
        get => GetConfiguration<IVectorDataEntity>();
        set => SetConfiguration(value);
    }

    #endregion

    #region ILantariaDataItem

    /// <inheritdoc/>
    public override DataType DataType => DataType.Vector;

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
        // Example: with a value the size is base.DataSize + 8; without one it is base.DataSize.
        get
        {
            if (_value == null)
                return base.DataSize;
            return base.DataSize + SERIALIZATION_DATA_SIZE;
        }
    }

    #endregion

    #region constructors

    // ReSharper disable once SuggestBaseTypeForParameter
    public CsvGatewayVectorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPolarValue? value,
        CsvGatewayDataFlags dataFlags, float? speed)
        : base(identifier, timeStamp, dataFlags, speed)
    {
        // A null value means the row had no measurement; Value then returns a polar value of (0,
        // 0) and HasMeasurement is false.
        _value = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CsvGatewayVectorDataItem"/> class with a reference to its configuration
    /// </summary>
    /// <param name="entity">The entity<see cref="CsvGatewayVectorDataEntity"/></param>
    /// <param name="timeStamp">The timeStamp<see cref="DateTime"/></param>
    /// <param name="value">The value<see cref="LantariaPolarValue"/></param>
    /// <param name="dataFlags">The dataFlags<see cref="CsvGatewayDataFlags"/></param>
    public CsvGatewayVectorDataItem(CsvGatewayVectorDataEntity entity, DateTime timeStamp, LantariaPolarValue? value,
        CsvGatewayDataFlags dataFlags, float? speed)
        : this(entity.Identifier, timeStamp, value, dataFlags, speed)
    {
        // The entity is kept only in memory, since the field carries ProtoIgnore; after
        // deserialization it must be set again.
        _configuration = entity;
    }

    /// <summary>
    /// intended to be used by deserializers
    /// </summary>
    // ReSharper disable once UnusedMember.Global
    public CsvGatewayVectorDataItem()
    {
    }

    #endregion

    #region implementations LantariaDataItemBase<IScalarDataEntity>

    /// <inheritdoc/>
    protected override T GetConfiguration<T>()
    {
        // Returns null when no configuration is set or when it is not of type T.
        return _configuration as T;
    }

    /// <inheritdoc/>
    protected override void SetConfiguration<T>(T configuration)
    {
        // Only a CsvGatewayVectorDataEntity is kept; any other type clears the field to null.
        _configuration = configuration as CsvGatewayVectorDataEntity;
    }

    #endregion
}
