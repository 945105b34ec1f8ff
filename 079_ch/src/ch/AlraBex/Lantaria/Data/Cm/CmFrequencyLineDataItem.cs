/*
 * Defines a static data item that holds one optional frequency-line value, which protobuf
 * serializes as field 1. It also holds a configuration entity that protobuf ignores; that entity
 * is set through the constructor or the Configuration setters. The public Configuration property
 * and the interface property both reach the same field; the interface path goes through
 * GetConfiguration and SetConfiguration.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Data.Cm
{
  [ProtoContract]
  public class CmFrequencyLineDataItem : StaticDataItem, ILantariaFrequencyLineDataItem
  {
    #region Constants, Fields

    [ProtoMember(1)]
    private LantariaFrequencyLineValue? m_value;

    [ProtoIgnore]
    private CmFrequencyLineDataEntity m_configuration;

    #endregion


    #region Properties
    /// <summary>
    /// With no stored value this returns a line value built from (0, 0), never null, so use
    /// HasMeasurement to tell it apart from a real reading.
    /// </summary>
    public LantariaFrequencyLineValue Value { get { return m_value ?? new LantariaFrequencyLineValue(0, 0); } }

    #region ILantariaFrequencyLineDataItem Members

    IFrequencyLineDataEntity ILantariaFrequencyLineDataItem.Configuration
    {
      get { return GetConfiguration<IFrequencyLineDataEntity>(); }
      set { SetConfiguration(value); }
    }

    public CmFrequencyLineDataEntity Configuration
    {
      get { return m_configuration; }
      set { m_configuration = value; }
    }
    #endregion
    #region ProcessingItemResult Members

    public override DataType DataType { get { return DataType.FrequencyLine; } }
    public override bool HasMeasurement { get { return m_value.HasValue; } }
    /// <summary>
    /// 4 when a value is stored, 0 when none is.
    /// </summary>
    public override long DataSize { get { return HasMeasurement ? 4 : 0; } }

    #endregion

    #endregion

    #region Construction and Destruction

    public CmFrequencyLineDataItem(CmFrequencyLineDataEntity entity, DateTime timeStamp, LantariaFrequencyLineValue? value, DataFlags flags, float? speed) : this(entity.Identifier, timeStamp, value,
      flags, speed)
    {
      m_configuration = entity;
    }

    public CmFrequencyLineDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, LantariaFrequencyLineValue? value, DataFlags flags, float? speed) : base(identifier, timeStamp, flags, speed)
    {
      m_value = value;
    }

    /// <summary>
    /// Leaves value and configuration unset; an item read by protobuf gets back only its value.
    /// </summary>
    public CmFrequencyLineDataItem()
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
      // An entity of any other type becomes null through the 'as' cast, so the configuration is
      // cleared rather than an exception being thrown.
      m_configuration = configuration as CmFrequencyLineDataEntity;
    }
    #endregion
  }
}
