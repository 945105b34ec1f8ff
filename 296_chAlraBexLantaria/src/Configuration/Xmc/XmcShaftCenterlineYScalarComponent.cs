/*
 * Reads the Y coordinate of a cartesian pair data item as a scalar for its entity. The fixed guid
 * and the Y dimension are passed to the base class. The constructor rejects a null entity, and
 * GetValue accepts only XmcCartesianPairDataItem, so any other item type throws ArgumentException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;

/// <summary>
///     Y scalar component
/// </summary>
internal class XmcShaftCenterlineYScalarComponent : ScalarComponent
{
    private static readonly Guid
        _scalarGuid = new("47759669-9e8f-4ec5-890f-a8eb4d1e3615");

    /// <inheritdoc />
    public override string Name => global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.ScalarComponent_Y;

    /// <inheritdoc />
    public XmcShaftCenterlineYScalarComponent(IStaticDataEntity entity)
        : base(entity, _scalarGuid, ScalarComponentDimension.Y)
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));
    }

    /// <inheritdoc />
    public override float GetValue(ILantariaStaticDataItem item)
    {
        if (!(item is XmcCartesianPairDataItem xmcCartesianPairDataItem))
            throw new ArgumentException(@"Value should be of type XmcCartesianPairDataItem.", nameof(item));

        // Returns the Y member of the pair as stored in the item; no offset, inversion or
        // orientation is applied here.
        return xmcCartesianPairDataItem.Value.Y;
    }
}
