using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Xmc
{
  /// <summary>
  ///   Represents the scalar measurement result of a XMC data carrier.
  /// </summary>
  [ProtoContract]
  public sealed class XmcScalarDataItem : XmcStaticDataItem, ILantariaScalarDataItem
  {
    #region Private Fields - Serialized
    /// <summary>
    /// The size of an item without a value; a measured item reports 24.
    /// </summary>
    private const int SERIALIZATION_SIZE = 20;

    /// <summary>
    /// Nullable so that "no measurement" is kept apart from a measured zero across serialization.
    /// </summary>
    [ProtoMember(1)]
    private readonly Single? m_value;
    #endregion

    #region Private Fields - NonSerialized
    /// <summary>
    /// This is not serialized and stays null after deserialization until a configuration is
    /// assigned.
    /// </summary>
    [ProtoIgnore]
    private IXmcScalarDataEntity m_configuration;
    #endregion

    #region Public Properties
    /// <summary>
    ///   Gets the measured value.
    /// </summary>
    public Single Value
    {
      // A missing measurement reads as 0, so callers must check HasMeasurement to tell it from a
      // real zero.
      get { return m_value ?? 0; }
    }

    /// <summary>
    ///   Gets the associated scalar data entity configuration.
    /// </summary>
    public IXmcScalarDataEntity Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }

    IScalarDataEntity ILantariaScalarDataItem.Configuration
    {
      get { return GetConfiguration<IScalarDataEntity>(); }
      set { SetConfiguration(value); }
    }

    /// <inheritdoc />
    public override DataType DataType
    {
      get { return DataType.Scalar; }
    }

    /// <inheritdoc />
    public override Boolean HasMeasurement
    {
      get { return m_value != null; }
    }

    /// <inheritdoc />
    public override Int64 DataSize
    {
      get { return HasMeasurement ? 24 : SERIALIZATION_SIZE; }
    }
    #endregion

    #region Constructors
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcScalarDataItem" /> class.
    /// </summary>
    /// <param name="identifier">The identifier of the data entity the data item was created from.</param>
    /// <param name="timeStamp">The data item's time stamp.</param>
    /// <param name="value">The measured value in physical units.</param>
    /// <param name="flags">The data flags indicating possible limit violations.</param>
    /// <param name="speed">The speed in rotations per minute, or <see langword="null" /> if no speed value was available at the time.</param>
    public XmcScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, Single? value, XmcDataFlags flags, Single? speed)
      : base(identifier, timeStamp, flags, speed)
    {
      m_value = value;
    }

    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcScalarDataItem" /> class.
    /// </summary>
    /// <param name="entity">The entity the data item was created from.</param>
    /// <param name="timeStamp">The data item's time stamp.</param>
    /// <param name="value">The measured value in physical units.</param>
    /// <param name="flags">The data flags indicating possible limit violations.</param>
    /// <param name="speed">The speed in rotations per minute, or <see langword="null" /> if no speed value was available at the time.</param>
    public XmcScalarDataItem(IXmcScalarDataEntity entity, DateTime timeStamp, Single? value, XmcDataFlags flags, Single? speed)
      : this(entity.Identifier, timeStamp, value, flags, speed)
    {
      m_configuration = entity;
    }

    // Constructor to allow initialization for deserialization
    /// <summary>
    ///   Initializes a new instance of the <see cref="XmcScalarDataItem" /> class.
    /// </summary>
    public XmcScalarDataItem()
    { }
    #endregion

    #region Protected Methods
    /// <inheritdoc />
    protected override T GetConfiguration<T>()
    {
      return m_configuration as T;
    }

    /// <inheritdoc />
    protected override void SetConfiguration<T>(T configuration)
    {
      // A configuration that is not an IXmcScalarDataEntity clears the field to null rather than
      // keeping the old one.
      m_configuration = configuration as IXmcScalarDataEntity;
    }
    #endregion
  }
}
