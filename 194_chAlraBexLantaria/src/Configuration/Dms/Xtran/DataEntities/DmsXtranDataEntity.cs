using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// Base implementation of <see cref="DmsXtranDataEntity" />.
/// </summary>
public abstract class DmsXtranDataEntity : DmsDataEntity
{
    /// <summary>
    /// The persistance definition.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranDataEntity> PersistanceDefinition =
        new PersistedElementDefinition<DmsXtranDataEntity>(
            StringTable.Get(18782),
            DmsDataEntity.PersistanceDefinition);

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDataEntity" /> class.
    /// </summary>
    protected DmsXtranDataEntity()
    {
    }

    /// <summary>
    /// Gets the element definition.
    /// </summary>
    /// <value>
    /// The element definition.
    /// </value>
    public override IElementDefinition ElementDefinition
    {
        get
        {
            // Returns this level's definition, which chains to the common DMS data entity
            // definition for inherited properties.
            return PersistanceDefinition;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DmsXtranDataEntity" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    protected DmsXtranDataEntity(Guid id)
        : base(id)
    {
    }

    /// <summary>
    /// Determines whether the supplied other <see cref="IDataEntity"/> is synchronized with this data entity.
    /// </summary>
    /// <param name="other">The other data entity.</param>
    /// <returns>
    ///   <c>true</c> if the supplied other <see cref="IDataEntity"/> is synchronized otherwise <c>false</c>.
    /// </returns>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        // Any other entity that is not a DMS entity, or has no processing block, counts as not
        // synchronized.
        var otherCommonDataEntity = other as DmsDataEntity;
        if (otherCommonDataEntity != null && otherCommonDataEntity.ProcessingBlock != null)
        {
            // Two entities count as synchronized when their processing blocks sit in modules
            // sharing the same measurement block. This dereferences this entity's own
            // ProcessingBlock and Module without a null check, so both must be set.
            return object.Equals(otherCommonDataEntity.ProcessingBlock.Module.MeasurementBlock, ProcessingBlock.Module.MeasurementBlock);
        }

        return false;
    }

    /// <summary>
    /// Gets the speed reference of this data entity.
    /// </summary>
    /// <returns>
    /// The speed reference of this data entity.
    /// </returns>
    protected override IScalarDataEntity GetSpeedReference()
    {
        return ProcessingBlock.GetSpeedReference();
    }

    /// <summary>
    /// Fills the meta data.
    /// </summary>
    /// <param name="collection">The collection.</param>
    protected override void FillMetaData(Lantaria.Common.Configuration.MetaData.MetaDataCollection collection)
    {
        // Base metadata is added first; the entries below only extend it for particular input
        // channel types.
        base.FillMetaData(collection);

        // Sensitivity only applies when the entity comes from a dynamic or DC input channel.
        if (DmsMetaData.IsFromInputChannel<DmsXtranDynamicInputChannel>(this) || DmsMetaData.IsFromInputChannel<DmsXtranDcInputChannel>(this))
        {
            collection.Add(DmsMetaData.Sensitivity);
        }

        // Signal origin only applies to dynamic or auxiliary input channels, so a DC channel gets
        // sensitivity but no signal origin.
        if (DmsMetaData.IsFromInputChannel<DmsXtranDynamicInputChannel>(this) || DmsMetaData.IsFromInputChannel<DmsXtranAuxiliaryInputChannel>(this))
        {
            collection.Add(DmsMetaData.SignalOrigin);
        }
    }
}
