/*
 * Abstract protection section for a quasi-static processing block that holds at most one persisted
 * scalar data entity. The static constructor registers a persistence definition for the DataEntity
 * property, chained to the static data entity protection section's definition. The single entity
 * is offered to the rest of the configuration in three ways: as a one-item or empty
 * StaticDataEntities collection, as the only child node and as the only entry given to
 * GetEntities. Whenever DataEntity changes, the after-set hook keeps the inherited DataEntities
 * collection in step. Full display limits are taken from the input channel according to its type.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;

public abstract class Mpc4g2QuasiStaticProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection
{
    static Mpc4g2QuasiStaticProcessingBlockProtectionSection()
    {
        var definitionGuid = "D9EC2A38-49D3-407b-AA4F-81D76BCEBB25";

        var properties = new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2QuasiStaticProcessingBlockProtectionSection>[]
        {
            new Persistance.Definitions.ObjectDefinition<Mpc4g2QuasiStaticProcessingBlockProtectionSection, Mpc4g2ScalarDomainDataEntity?>(
                nameof(DataEntity),
                section => section.DataEntity,
                (section, dataEntity) => section.DataEntity = dataEntity,
                true
            ),
        };

        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2QuasiStaticProcessingBlockProtectionSection>(definitionGuid, properties, Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition, null);
    }

    public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticProcessingBlockProtectionSection> PersistanceDefinition;

    public Mpc4g2ScalarDomainDataEntity? DataEntity
    {
        get { return GetValue<Mpc4g2ScalarDomainDataEntity?>(); }
        set { SetValue(value); }
    }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The name always comes from the Protection resource string; assignments are accepted and
    /// discarded.
    /// </summary>
    public override string Name
    {
        get { return Vm600.Properties.Resources.Protection; }
        set { }
    }

    /// <summary>
    /// The getter builds a new collection on every call, so adding to or removing from the returned
    /// collection does not change DataEntity; only the setter does.
    /// </summary>
    public override LantariaObservableCollection<IDataEntity> StaticDataEntities
    {
        get
        {
            if (DataEntity == null)
            {
                return new LantariaObservableCollection<IDataEntity>();
            }

            var staticDataEntities = new LantariaObservableCollection<IDataEntity>();
            staticDataEntities.Add(DataEntity);
            return staticDataEntities;
        }
        set
        {
            // Only the first Mpc4g2ScalarDomainDataEntity in the given collection is kept and all
            // other items are dropped. For example, assigning [a, b] of that type keeps a. A null
            // collection, or one without such an item, sets DataEntity to null.
            DataEntity = value != null ? value.OfType<Mpc4g2ScalarDomainDataEntity>().FirstOrDefault() : null;
        }
    }

    protected Mpc4g2QuasiStaticProcessingBlockProtectionSection() { }

    protected Mpc4g2QuasiStaticProcessingBlockProtectionSection(Guid id)
        : base(id) { }

    public override PhysicalQuantity GetDefaultPhysicalQuantity(
        ScalarComponentDimension dimension,
        IMpc4g2StaticDataEntity dataEntity
    )
    {
        // Only the scalar dimension is supported, and it returns the section's own
        // PhysicalQuantity whatever the data entity is; any other dimension throws
        // NotSupportedException.
        switch (dimension)
        {
            case ScalarComponentDimension.Scalar:
                return PhysicalQuantity;
            default:
                throw new NotSupportedException();
        }
    }

    public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
    {
        AddEntityToDictionary(entities, DataEntity);
    }

    /// <summary>
    /// No linked data entities are reported, so the list is left as it was.
    /// </summary>
    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
    }

    public override PhysicalValue? GetMaxFullDisplayValue(
        IDataEntity dataEntity,
        bool         useAcMeasurementRange      = false,
        bool         convertToEngineeringUnit   = true
    )
    {
        // The limit depends only on the input channel's type and on the section's IntegrationCount
        // and HighPassCutOffFrequency; the dataEntity argument is not consulted. A dynamic channel
        // also receives the AC range flag and an auxiliary channel does not. Any other channel, or
        // none, gives null.
        switch (InputChannel)
        {
            case IDynamicInputChannel dynamicInputChannel:
                return dynamicInputChannel.GetMaxFullDisplayValue(
                    IntegrationCount,
                    HighPassCutOffFrequency,
                    useAcMeasurementRange,
                    convertToEngineeringUnit
                );

            case IMpc4g2AuxiliaryInputChannel auxInput:
                return auxInput.GetMaxFullDisplayValue(
                    IntegrationCount,
                    HighPassCutOffFrequency,
                    convertToEngineeringUnit
                );
        }

        return null;
    }

    public override PhysicalValue? GetMinFullDisplayValue(
        IDataEntity dataEntity,
        Rectifier   rectifier,
        bool        useAcMeasurementRange    = false,
        bool        convertToEngineeringUnit = true
    )
    {
        // The dispatch matches the maximum, and the rectifier is passed to both channel kinds.
        switch (InputChannel)
        {
            case IDynamicInputChannel dynamicInputChannel:
                return dynamicInputChannel.GetMinFullDisplayValue(
                    IntegrationCount,
                    HighPassCutOffFrequency,
                    rectifier,
                    useAcMeasurementRange,
                    convertToEngineeringUnit
                );

            case IMpc4g2AuxiliaryInputChannel auxInput:
                return auxInput.GetMinFullDisplayValue(
                    IntegrationCount,
                    HighPassCutOffFrequency,
                    rectifier,
                    convertToEngineeringUnit
                );
        }

        return null;
    }

    /// <summary>
    /// Only DataEntity is reported as a child, even when it is null; base children are not added.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
        children.Add(DataEntity);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        // When DataEntity goes from a to b, a is removed from DataEntities and b is added, so only
        // b remains. A null side is skipped: setting from null only adds, and setting to null only
        // removes.
        if (propertyName == nameof(DataEntity))
        {
            // remove and add has to be inside this block, otherwise it would cause multiples entries for the system component (sensor)

            if (previousValue is Mpc4g2StaticDataEntity dataEntityToRemove)
            {
                DataEntities.RemoveItem(dataEntityToRemove);
            }

            if (newValue is Mpc4g2StaticDataEntity dataEntityToAdd)
            {
                DataEntities.AddItem(dataEntityToAdd);
            }
        }
    }
}
