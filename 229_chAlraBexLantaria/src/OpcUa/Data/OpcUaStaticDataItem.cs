/*
 * Abstract OPC UA item whose Configuration reads and writes through the GetConfiguration and
 * SetConfiguration overrides of the concrete subclass, so the subclass decides how the entity is
 * stored; the constructors only forward to OpcUaDataItem.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using ProtoBuf;
using System;

namespace ch.AlraBex.Lantaria.OpcUa.Data;

[ProtoContract]
public abstract class OpcUaStaticDataItem : OpcUaDataItem, ILantariaStaticDataItem
{
    public IStaticDataEntity Configuration
    {
        get => GetConfiguration<IStaticDataEntity>();
        set => SetConfiguration(value);
    }

    protected OpcUaStaticDataItem(OpcUaStaticDataEntity dataEntity, DateTime timeStamp, OpcUaQuality quality,
        DateTime originalTimeStamp) : base(dataEntity, timeStamp, quality, originalTimeStamp) { }

    protected OpcUaStaticDataItem() : base() { }
}
