using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
  /// <summary>
  ///   Represents the phasor measurement result of a XMC data carrier.
  /// </summary>
  [ProtoContract]
  public sealed class XmcPhasorDataItem : XmcStaticDataItem, ILantariaPhasorDataItem
  {
    /// <summary>
    /// This constant is never used in the code shown; only the base size feeds DataSize.
    /// </summary>
    private const int SERIALIZATION_DATA_SIZE = 12;
    private const int SERIALIZATION_BASE_SIZE = 20;

    /// <summary>
    /// Nullable so that a missing measurement survives serialization; a null value means "no
    /// measurement", not a zero phasor.
    /// </summary>
    [ProtoMember(1)]
    private readonly LantariaPhasorValue? m_value;

    [ProtoIgnore]
    private XmcMachinePhasorDataEntity m_configuration;

    /// <summary>
    ///   Gets the measured value as phasor.
    /// </summary>
    public LantariaPhasorValue Value
    {
      // Without a measurement every view returns a zero value; check HasMeasurement to tell this
      // apart from a measured zero.
      get { return m_value ?? new LantariaPhasorValue(0.0f, 0.0f, 0.0f); }
    }

    /// <inheritdoc cref="ILantariaVectorDataItem.Value" />
    LantariaPolarValue ILantariaVectorDataItem.Value
    {
      get { return m_value?.ConvertToPolar() ?? new LantariaPolarValue(0.0f, 0.0f); }
    }

    /// <inheritdoc cref="ILantariaVectorDataItem.Value" />
    public LantariaCartesianValue CartesianValue
    {
      get { return m_value?.ConvertToCartesian() ?? new LantariaCartesianValue(0.0f, 0.0f); }
    }

    /// <summary>
    ///   Gets the frequency line based on the phasor value.
    /// </summary>
    LantariaFrequencyLineValue ILantariaFrequencyLineDataItem.Value
    {
      get { return m_value?.ConvertToFrequencyLine() ?? new LantariaFrequencyLineValue(0, 0); }
    }

    /// <summary>
    ///   Gets the associated phasor data entity configuration.
    /// </summary>
    public XmcMachinePhasorDataEntity Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }

    /// <summary>
    /// All three interface configuration properties share the one field, so setting through any of
    /// them replaces the configuration seen by the others.
    /// </summary>
    IPhasorDataEntity ILantariaPhasorDataItem.Configuration
    {
      get { return GetConfiguration<IPhasorDataEntity>(); }
      set { SetConfiguration(value); }
    }

    IVectorDataEntity ILantariaVectorDataItem.Configuration
    {
      get { return GetConfiguration<IVectorDataEntity>(); }
      set { SetConfiguration(value); }
    }

    IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
    {
      get { return GetConfiguration<IFrequencyLineDataEntity>(); }
      set { SetConfiguration(value); }
    }

    /// <inheritdoc />
    public override DataType DataType
    {
      get { return DataType.Phasor; }
    }

    /// <inheritdoc />
    public override Boolean HasMeasurement
    {
      get { return m_value.HasValue; }
    }

    /// <inheritdoc />
    public override Int64 DataSize
    {
      // The measured size is a literal 32 rather than a constant; the empty item reports the 20
      // byte base size.
      get { return m_value.HasValue ? 32 : SERIALIZATION_BASE_SIZE; }
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcPhasorDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier of the data entity the data item was created from.</param>
    /// <param name="timeStamp">The phasor item's time stamp.</param>
    /// <param name="value">The measured value as phasor, or <see langword="null"/> if no value was available at the time.</param>
    /// <param name="flags">The data flags indicating possible limit violations.</param>
    /// <param name="speed">The speed in rotations per minute, or <see langword="null" /> if no speed value was available at the time.</param>
    public XmcPhasorDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaPhasorValue? value, XmcDataFlags flags, Single? speed)
      : base(identifier, timeStamp, flags, speed)
    {
      m_value = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcPhasorDataItem" /> class.
    /// </summary>
    /// <param name="entity">The entity the data item was created from.</param>
    /// <param name="timeStamp">The phasor item's time stamp.</param>
    /// <param name="value">The measured value as phasor, or <see langword="null"/> if no value was available at the time.</param>
    /// <param name="flags">The data flags indicating possible limit violations.</param>
    /// <param name="speed">The speed in rotations per minute, or <see langword="null" /> if no speed value was available at the time.</param>
    public XmcPhasorDataItem(XmcMachinePhasorDataEntity entity, DateTime timeStamp, LantariaPhasorValue? value, XmcDataFlags flags, Single? speed)
      : this(entity.Identifier, timeStamp, value, flags, speed)
    {
      m_configuration = entity;
    }

    // Constructor to allow initialization for deserialization
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcPhasorDataItem" /> class.
    /// </summary>
    public XmcPhasorDataItem()
    { }

    #region Protected Methods
    /// <inheritdoc />
    protected override T GetConfiguration<T>()
    {
      return m_configuration as T;
    }

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration)
    {
      // A configuration of any other type clears the field instead of being rejected.
      m_configuration = configuration as XmcMachinePhasorDataEntity;
    }
    #endregion
  }
}
