/*
 * Holds one float reading from an OPC UA scalar entity. The value and base fields are serialized,
 * but the configuration is not. A deserialized item therefore has no configuration until one is
 * assigned through either Configuration property, and both of those properties share the one
 * field.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.OpcUa.Data;

[ProtoContract]
public class OpcUaScalarDataItem : OpcUaStaticDataItem, ILantariaScalarDataItem
{
    [ProtoMember(1)] private readonly float? _value;

    [ProtoIgnore] private OpcUaScalarDataEntity? _configuration;

    /// <summary>
    /// With no reading this returns 0; HasMeasurement tells that case apart from a real 0.
    /// </summary>
    public float Value => _value ?? default;

    public override DataType DataType => DataType.Scalar;
    public override PackageIdentifier Package => OpcUaGlobalProvider.PackageId;

    public override bool HasMeasurement => _value.HasValue;

    public override bool IsSpeedAvailable => false;

    public override float Speed => 0;

    public override long DataSize => sizeof(float);
    IScalarDataEntity ILantariaScalarDataItem.Configuration
    {
        get => GetConfiguration<IScalarDataEntity>();
        set => SetConfiguration(value);
    }

    public OpcUaScalarDataItem(OpcUaScalarDataEntity dataEntity, DateTime timeStamp, float value, OpcUaQuality quality,
        DateTime originalTimeStamp) : base(dataEntity, timeStamp, quality, originalTimeStamp)
    {
        _configuration = dataEntity;
        _value = value;
    }

    public OpcUaScalarDataItem() : base() { }

    protected override T? GetConfiguration<T>() where T : class => _configuration as T;
    /// <summary>
    /// Anything that is not an OpcUaScalarDataEntity is stored as null, and reads return null when
    /// the stored entity is not a T.
    /// </summary>
    protected override void SetConfiguration<T>(T? configuration) where T : class => _configuration = configuration as OpcUaScalarDataEntity;

    public override string ToString() => base.ToString() + " " + Value;
}
