/*
 * Shared base for gateway data items. It stores the quality flags as protobuf member 1 and ties
 * every item to this package's identifier. The item's quality and error texts are derived from
 * those flags through the flag extension methods.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.CsvGateway.Data;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.CsvGateway.Data;

/// <summary>
/// Base class of all data items related to CsvGateway
/// </summary>
[ProtoContract]
public abstract class CsvGatewayDataItem : LantariaDataItem
{
    [ProtoMember(1)] private CsvGatewayDataFlags _dataFlags;

    #region ILantariaItem

    /// <inheritdoc/>
    public override PackageIdentifier Package => CsvGatewayPackageGlobalProvider.PackageId;

    /// <summary>
    /// Flags that describe the current state of the measured value
    /// </summary>
    public CsvGatewayDataFlags DataFlags => _dataFlags;

    #endregion

    protected CsvGatewayDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, CsvGatewayDataFlags dataFlags) :
        base(identifier, timeStamp)
    {
        _dataFlags = dataFlags;
    }

    /// <summary>
    /// Leaves _dataFlags at the enum's default value.
    /// </summary>
    protected CsvGatewayDataItem()
    {
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException for any flag value that the extension does not list.
    /// </summary>
    protected override LantariaQuality GetQuality()
    {
        return DataFlags.ToLantariaQuality();
    }

    protected override IEnumerable<string> GetQualityErrors()
    {
        return DataFlags.ToLantariaError();
    }
}
