/*
 * Base for OPC UA data items. It adds a serialized quality and an origin timestamp to a Lantaria
 * data item, and translates OPC UA severity into Lantaria quality.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data.Quality;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.OpcUa.Data;

[ProtoContract]
public abstract class OpcUaDataItem : LantariaDataItem
{
    /// <summary>
    /// Quality of the data (Severity).
    /// </summary>
    [ProtoMember(1)] private readonly OpcUaQuality _opcUaQuality;

    /// <summary>
    /// Original timestamp of the data at origin.
    /// </summary>
    [ProtoMember(2)] private readonly DateTime? _originalTimeStamp;

    public OpcUaQuality OpcUaQuality => _opcUaQuality;

    public DateTime? OriginalTimeStamp => _originalTimeStamp;

    /// <summary>
    /// The item time goes to the base class while originalTimeStamp is kept separately; the
    /// parameterless constructor leaves it null and the quality at its default.
    /// </summary>
    protected OpcUaDataItem(OpcUaDataEntity dataEntity, DateTime timeStamp, OpcUaQuality quality,
        DateTime originalTimeStamp) : base(dataEntity.Identifier, timeStamp)
    {
        _originalTimeStamp = originalTimeStamp;
        _opcUaQuality = quality;
    }

    protected OpcUaDataItem() : base() { }

    /// <inheritdoc/>
    protected override LantariaQuality GetQuality()
    {
        // Reserved is treated as Bad; a severity outside the four known values throws
        // ArgumentOutOfRangeException.
        return OpcUaQuality.QualitySeverity switch
        {
            OpcUaQualitySeverity.Good => LantariaQuality.Good,
            OpcUaQualitySeverity.Bad or OpcUaQualitySeverity.Reserved => LantariaQuality.Bad,
            OpcUaQualitySeverity.Uncertain => LantariaQuality.Uncertain,
            _ => throw new ArgumentOutOfRangeException()
        };
    }

    /// <inheritdoc/>
    protected override IEnumerable<string> GetQualityErrors()
    {
        // Always yields exactly one entry, even for good quality.
        return [OpcUaQuality.ToString()];
    }
}
