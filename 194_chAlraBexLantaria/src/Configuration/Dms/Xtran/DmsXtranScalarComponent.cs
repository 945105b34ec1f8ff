/*
 * Exposes one output of a DMSxtran data entity as a scalar component. The output number is not
 * stored; it is read through the getter supplied to the constructor, so every query follows the
 * entity's current output. Name, physical quantity, rectifiers and display limits are passed on to
 * the entity's owner, and come back empty or null when the entity has no owner. Display limits use
 * the owner's defaults, except for the amplitude output, which uses the entity's own stored
 * limits. The static persistence definition writes a component as its data entity plus its index,
 * and finds it again by searching that entity's scalar components for the index.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

/// <summary>
/// DMS scalar component corresponding to a DMSxtran data entity
/// </summary>
public class DmsXtranScalarComponent : ScalarComponent, IDmsScalarComponent
{
    #region Private fields .........

    private readonly DmsXtranStaticDataEntity _entity;
    /// <summary>
    /// Called on every property read instead of being cached, so a change to the entity's output
    /// number shows up at once.
    /// </summary>
    private readonly Func<DmsXtranStaticDataEntity, int> _outputNumberGetter;

    #endregion Private fields .........

    #region Interface implementation ......

    #region IDmsScalarComponent

    public IElementDefinition ElementDefinition => PersistanceDefinition;

    public IDmsStaticDataEntity DataEntity => _entity;

    public int Index { get; }

    public override string Name
    {
        get
        {
            if (_entity.EntityOwner == null)
            {
                return string.Empty;
            }

            // The owner turns the current output number into its display text.
            return _entity.EntityOwner.GetOutputNumberText(_outputNumberGetter(_entity));
        }
    }

    public override PhysicalQuantity PhysicalQuantity => _entity.EntityOwner?.GetPhysicalQuantity(_outputNumberGetter(_entity));

    public override Rectifier PreferredRectifier => _entity.EntityOwner?.GetPreferredDataRectifier(_outputNumberGetter(_entity));

    public override Rectifier MeasuredDataRectifier => _entity.EntityOwner?.GetMeasuredDataRectifier(_outputNumberGetter(_entity));

    public override PhysicalValue MaxFullDisplayValue
    {
        get
        {
            if (_entity.EntityOwner != null)
            {
                // Example: if the getter returns 3 and the owner's amplitude output is also 3, the
                // entity's own limit is returned. For any other number, the owner's default for
                // that number is returned.
                return _outputNumberGetter(_entity) != _entity.EntityOwner.AmplitudeOutputNumber
                    ? _entity.EntityOwner.GetDefaultMaxFullDisplayValue(_outputNumberGetter(_entity))
                    : _entity.MaxFullDisplayValue;
            }

            return null;
        }
    }

    public override PhysicalValue MinFullDisplayValue
    {
        get
        {
            if (_entity.EntityOwner != null)
            {
                return _outputNumberGetter(_entity) != _entity.EntityOwner.AmplitudeOutputNumber
                    ? _entity.EntityOwner.GetDefaultMinFullDisplayValue(_outputNumberGetter(_entity))
                    : _entity.MinFullDisplayValue;
            }

            return null;
        }
    }

    /// <inheritdoc />
    public uint DeviceReference
    {
        get
        {
            var deviceReferences = Dms.DeviceReference.GetReferenceOnDevice(_entity);
            // A negative or out-of-range index returns 0. For example, index 2 against a
            // two-element reference array gives 0.
            return Index >= 0 && Index < deviceReferences.Length ? deviceReferences[Index] : 0;
        }
    }

    /// <inheritdoc />
    public string SerializationDisplayedIdentifier => Properties.Resources.ExtractedData_Name;

    #endregion IDmsScalarComponent

    #endregion Interface implementation ......

    /// <summary>
    /// Try to get the parent tacho processing block of this component.
    /// </summary>
    /// <param name="tachoProcessingBlock">Parent tacho processing block if success</param>
    /// <returns><c>true</c> if success, <c>false</c> otherwise</returns>
    public bool TryGetParentTachoProcessingBlock(out DmsXtranTachoProcessingBlock tachoProcessingBlock)
    {
        // DataEntity returns _entity through the interface, so this check fails only when _entity
        // is null.
        if (DataEntity is not DmsXtranStaticDataEntity dmsStaticDataEntity)
        {
            tachoProcessingBlock = null;
            return false;
        }

        // Only the first used output number is compared. An empty UsedOutputNumbers gives 0 from
        // FirstOrDefault, so the component counts as part of a tacho block only when the entity's
        // first output is the speed extraction's amplitude output.
        if (dmsStaticDataEntity.EntityOwner is DmsXtranSpeedExtraction speedExtraction &&
            dmsStaticDataEntity.UsedOutputNumbers.FirstOrDefault() == speedExtraction.AmplitudeOutputNumber)
        {
            if (dmsStaticDataEntity.ProcessingBlock is DmsXtranTachoProcessingBlock dmsTachoProcessingBlock)
            {
                tachoProcessingBlock = dmsTachoProcessingBlock;
                return true;
            }
        }

        tachoProcessingBlock = null;
        return false;
    }

    public static readonly ProvidedElementDefinition<DmsXtranScalarComponent, IDmsStaticDataEntity, int> PersistanceDefinition =
        new ProvidedElementDefinition<DmsXtranScalarComponent, IDmsStaticDataEntity, int>(
            "ExtractedData",
            extractedData => extractedData.DataEntity, // IDmsStaticDataEntity
            (extractedData, entity) => extractedData.Index, // Index
            (entity, index) => (DmsXtranScalarComponent)entity.ScalarComponents.First(e => e.Index == index) // DmsXtranScalarComponent
        );

    public override float GetValue(ILantariaStaticDataItem item)
    {
        // Unlike the properties, this needs EntityOwner to be set. The output number is taken at
        // call time.
        return _entity.EntityOwner.GetValue(item, _outputNumberGetter(_entity));
    }

    public DmsXtranScalarComponent(DmsXtranStaticDataEntity entity, int index, Func<DmsXtranStaticDataEntity, int> outputNumberGetter, Guid id, ScalarComponentDimension dimension) : base(entity, id, dimension)
    {
        _entity = entity;
        Index = index;
        // A null getter is rejected here because every owner-based property calls it.
        _outputNumberGetter = outputNumberGetter ?? throw new ArgumentNullException(nameof(outputNumberGetter));
    }
}
