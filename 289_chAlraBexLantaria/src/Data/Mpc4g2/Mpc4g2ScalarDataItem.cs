using System;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  /// <summary>
  /// Scalar record; null stands for no measurement and Value then reads as 0, so check
  /// HasMeasurement before trusting a zero.
  /// </summary>
  [ProtoContract]
  public sealed class Mpc4g2ScalarDataItem : Mpc4g2StaticDataItem, ILantariaScalarDataItem
  {
    #region Instance Fields

    /// <summary>
    /// Field numbering is per contract level; renumbering breaks reading of stored records.
    /// </summary>
    [ProtoMember(1)]
    private readonly float? _value;

    /// <summary>
    /// Not serialized; a deserialized record has no configuration until one is assigned.
    /// </summary>
    [ProtoIgnore]
    private IMpc4g2ScalarDataEntity _configuration;

    #endregion // Instance Fields

    #region Instance Properites

    /// <summary>
    /// Gets the measured scalar value.
    /// </summary>
    public float Value => _value ?? 0;

    /// <summary>
    /// Gets or sets the configuration data of this Mpc4g2 scalar data item.
    /// </summary>
    public IMpc4g2ScalarDataEntity Configuration
    {
      // Unlike the phasor record, both getters go through GetConfiguration, so an entity of the
      // wrong type set earlier reads back as null.
      get => GetConfiguration<IMpc4g2ScalarDataEntity>();
      set => SetConfiguration(value);
    }

    IScalarDataEntity ILantariaScalarDataItem.Configuration
    {
      get => GetConfiguration<IScalarDataEntity>();
      set => SetConfiguration(value);
    }

    /// <inheritdoc />
    public override DataType DataType => DataType.Scalar;

    /// <inheritdoc />
    public override bool HasMeasurement => _value.HasValue;

    /// <inheritdoc />
    public override long DataSize => sizeof(float);

    #endregion // Instance Properites

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2ScalarDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity from configuration.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="speed">The rotational speed at the time when the data was acquired.</param>
    public Mpc4g2ScalarDataItem(IMpc4g2ScalarDataEntity entity, DateTime timeStamp, float? value, Mpc4g2DataFlags flags, float? speed)
      : this(entity.Identifier, timeStamp, value, flags, speed)
    {
      // Assigned after chaining so the configuration matches the identifier just taken from the
      // same entity.
      _configuration = entity;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2ScalarDataItem"/> class.
    /// </summary>
    /// <param name="identifier">The identifier to use.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="speed">The rotational speed at the time when the data was acquired.</param>
    public Mpc4g2ScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, float? value, Mpc4g2DataFlags flags, float? speed)
      : base(identifier, timeStamp, flags, speed)
    {
      // DataSize reports four bytes even when this value is null.
      _value = value;
    }

    /// <summary>
    /// INTERNAL USE ONLY: Initializes a new instance of the <see cref="Mpc4g2ScalarDataItem" /> class required for serialization.
    /// </summary>
    public Mpc4g2ScalarDataItem()
    {
    }

    #endregion // Constructors

    #region Instance Methods

    /// <inheritdoc />
    protected override T GetConfiguration<T>() => _configuration as T;

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IMpc4g2ScalarDataEntity;

    #endregion // Instance Methods
  }
}
