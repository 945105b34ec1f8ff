using System;

using ProtoBuf;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Data.Mpc4g2
{
  /// <summary>
  /// Phasor record for one measurement; a missing value is kept as null so HasMeasurement can tell
  /// "no data" apart from a zero phasor.
  /// </summary>
  [ProtoContract]
  public sealed class Mpc4g2PhasorDataItem : Mpc4g2StaticDataItem, ILantariaPhasorDataItem
  {
    #region Constants

    /// <summary>
    /// Byte counts used only by DataSize; a record with a value reports base plus data size, 8 + 12
    /// + 12 = 32, and one without reports 8 + 12 = 20.
    /// </summary>
    private const int SERIALIZATION_DATA_SIZE = 12;
    private const int SERIALIZATION_BASE_SIZE = 8 + SERIALIZATION_DATA_SIZE;

    #endregion // Constants

    #region Instance Fields

    /// <summary>
    /// Field numbers are scoped to this contract level; renumbering breaks reading of previously
    /// serialized records.
    /// </summary>
    [ProtoMember(1)]
    private readonly LantariaPhasorValue? _value;

    /// <summary>
    /// Configuration is not serialized, so it is null after deserialization until a caller sets it
    /// again.
    /// </summary>
    [ProtoIgnore]
    private IMpc4g2PhasorDataEntity _configuration;

    #endregion // Instance Fields

    #region Instance Properties

    /// <summary>
    /// Gets the measured phasor value.
    /// </summary>
    public LantariaPhasorValue Value => _value ?? new LantariaPhasorValue(0, 0, 0);

    /// <summary>
    /// Explicit interface views convert on each access and fall back to zero values when no
    /// measurement is present, so callers never see null.
    /// </summary>
    LantariaPolarValue ILantariaVectorDataItem.Value => _value?.ConvertToPolar() ?? new LantariaPolarValue(0, 0);

    /// <summary>
    /// Gets the value in Cartesian coordinates.
    /// </summary>
    public LantariaCartesianValue CartesianValue => _value?.ConvertToCartesian() ?? new LantariaCartesianValue(0, 0);

    /// <summary>
    /// Like the other views, an empty record yields a zero frequency line rather than null.
    /// </summary>
    LantariaFrequencyLineValue ILantariaFrequencyLineDataItem.Value => _value?.ConvertToFrequencyLine() ?? new LantariaFrequencyLineValue(0, 0);

    /// <summary>
    /// Gets or sets the configuration data of this Mpc4g2 phasor data item.
    /// </summary>
    public IMpc4g2PhasorDataEntity Configuration
    {
      // Reads the field directly; the interface views below go through GetConfiguration, which
      // returns null when the stored entity does not implement the requested type.
      get => _configuration;
      set => _configuration = value;
    }

    /// <summary>
    /// Setting through any of these interfaces stores the entity only if it is an
    /// IMpc4g2PhasorDataEntity; any other value clears the configuration to null.
    /// </summary>
    IPhasorDataEntity ILantariaPhasorDataItem.Configuration
    {
      get => GetConfiguration<IPhasorDataEntity>();
      set => SetConfiguration(value);
    }

    IVectorDataEntity ILantariaVectorDataItem.Configuration
    {
      get => GetConfiguration<IVectorDataEntity>();
      set => SetConfiguration(value);
    }

    IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
    {
      get => GetConfiguration<IFrequencyLineDataEntity>();
      set => SetConfiguration(value);
    }

    /// <inheritdoc />
    public override DataType DataType => DataType.Phasor;

    /// <inheritdoc />
    public override bool HasMeasurement => _value.HasValue;

    /// <inheritdoc />
    public override long DataSize => _value.HasValue ? SERIALIZATION_BASE_SIZE + SERIALIZATION_DATA_SIZE : SERIALIZATION_BASE_SIZE;

    #endregion // Instance Properties

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2PhasorDataItem"/> class.
    /// </summary>
    /// <param name="identifier">The identifier to use.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="speed">The rotational speed at the time when the data was acquired.</param>
    public Mpc4g2PhasorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPhasorValue? value, Mpc4g2DataFlags flags, float? speed)
        : base(identifier, timeStamp, flags, speed)
    {
      // Null is allowed and marks the record as having no measurement.
      _value = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Mpc4g2PhasorDataItem"/> class.
    /// </summary>
    /// <param name="entity">The entity from configuration.</param>
    /// <param name="timeStamp">The data time stamp.</param>
    /// <param name="value">The measured value.</param>
    /// <param name="flags">The data flags.</param>
    /// <param name="speed">The rotational speed at the time when the data was acquired.</param>
    public Mpc4g2PhasorDataItem(IMpc4g2PhasorDataEntity entity, DateTime timeStamp, LantariaPhasorValue? value, Mpc4g2DataFlags flags, float? speed)
      : this(entity.Identifier, timeStamp, value, flags, speed)
    {
      // Set after chaining so the identifier and the configuration come from the same entity.
      _configuration = entity;
    }

    /// <summary>
    /// INTERNAL USE ONLY: Initializes a new instance of the <see cref="Mpc4g2PhasorDataItem"/> class required for serialization.
    /// </summary>
    public Mpc4g2PhasorDataItem()
    {
    }

    #endregion // Constructors

    #region Instance Methods

    /// <inheritdoc />
    protected override T GetConfiguration<T>() => _configuration as T;

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration) => _configuration = configuration as IMpc4g2PhasorDataEntity;

    #endregion // Instance Methods
  }
}
