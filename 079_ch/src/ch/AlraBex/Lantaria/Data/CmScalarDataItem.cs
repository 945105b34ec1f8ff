/*
 * Defines a static data item holding one optional float, which protobuf serializes as field 1. Its
 * configuration entity is kept outside serialization and can be reached both as CmScalarDataEntity
 * and through the scalar-item interface. The interface accessors go through GetConfiguration and
 * SetConfiguration, which cast with 'as', so an entity of another type reads or stores as null.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data
{
  [ProtoContract]
  public class CmScalarDataItem : StaticDataItem, ILantariaScalarDataItem
  {
    #region Constants, Fields

    [ProtoMember(1)]
    private readonly float? m_value;

    [ProtoIgnore]
    private CmScalarDataEntity m_configuration;

    #endregion


    #region Properties
    public override DataType DataType { get { return DataType.Scalar; } }
    public override bool HasMeasurement { get { return m_value.HasValue; } }
    /// <summary>
    /// Always 4 whether or not a value is stored, unlike the frequency-line item, which reports 0
    /// when it has none.
    /// </summary>
    public override long DataSize { get { return 4; } }
    /// <summary>
    /// A missing value reads as 0, so HasMeasurement is what tells a stored 0 from no value.
    /// </summary>
    public float Value { get { return m_value.GetValueOrDefault(); } }

    #region ILantariaScalarDataItem Members

    IScalarDataEntity ILantariaScalarDataItem.Configuration
    {
      get { return GetConfiguration<IScalarDataEntity>(); }
      set { SetConfiguration(value); }
    }

    public CmScalarDataEntity Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }
    #endregion

    #endregion

    #region Construction and Destruction
    /// <summary>
    /// The identifier constructor runs first and sets the value; then the entity is kept as
    /// configuration.
    /// </summary>
    public CmScalarDataItem(CmScalarDataEntity entity, DateTime timeStamp, DataFlags flags, float? value, float? speed) : this(entity.Identifier, timeStamp, flags, value, speed)
    {
      m_configuration = entity;
      m_value = value;
    }

    public CmScalarDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, DataFlags flags, float? value, float? speed) : base(identifier, timeStamp, flags, speed)
    {
      m_value = value;
    }

    public CmScalarDataItem()
    {
    }
    #endregion

    #region Methods

    protected override T GetConfiguration<T>()
    {
      return m_configuration as T;
    }

    protected override void SetConfiguration<T>(T configuration)
    {
      m_configuration = configuration as CmScalarDataEntity;
    }
    #endregion
  }
}
