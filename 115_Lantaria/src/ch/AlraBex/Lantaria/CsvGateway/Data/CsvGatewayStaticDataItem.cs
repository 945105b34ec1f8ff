using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.CsvGateway.Data;

/// <summary>
/// Base class of all data items with a static configuration (they are bound to an entity of a rather long lifetime)
/// </summary>
[ProtoContract]
public abstract class CsvGatewayStaticDataItem : CsvGatewayDataItem, ILantariaStaticDataItem
{
    #region private fields

    /// <summary>
    /// A null speed means no speed was measured; Speed then returns 0 and IsSpeedAvailable is
    /// false.
    /// </summary>
    [ProtoMember(1)] private readonly float? _speed;

    #endregion

    #region implementation ILantariaStaticDataItem

    /// <inheritdoc/>
    IStaticDataEntity? ILantariaStaticDataItem.Configuration => GetConfiguration<IStaticDataEntity>();

    /// <inheritdoc/>
    public override bool IsSpeedAvailable => _speed != null;

    /// <inheritdoc/>
    public override float Speed => _speed ?? default;

    #endregion

    #region constructors

    /// <summary>
    /// Speed is optional and fixed at construction; callers pass null when the CSV row gives no
    /// speed.
    /// </summary>
    protected CsvGatewayStaticDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp,
        CsvGatewayDataFlags dataFlags, float? speed)
        : base(identifier, timeStamp, dataFlags)
    {
        _speed = speed;
    }

    /// <summary>
    /// Used only by deserializers; the speed stays null until protobuf fills it.
    /// </summary>
    protected CsvGatewayStaticDataItem()
    {
    }

    #endregion
}
