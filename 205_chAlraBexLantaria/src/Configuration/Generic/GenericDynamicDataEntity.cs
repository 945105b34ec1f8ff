/*
 * Abstract base for generic data entities that carry sampling settings and expose them through
 * IDynamicDataEntity. Both constructors run the base constructor first, which sets the unit and
 * quantity. They then install fixed-frequency default sampling settings. Persistence adds the
 * settings to the GenericDataEntity definition under the name "GenericDynamicDataEntity".
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic;

public abstract class GenericDynamicDataEntity : GenericDataEntity, IDynamicDataEntity
{
    public static readonly PersistedElementDefinition<GenericDynamicDataEntity> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType =>
        GenericConfigurationNodeTypeProvider.GenericDynamicDataEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public StandardSamplingSettings SamplingSettings { get; set; }

    /// <summary>
    /// The interface view returns the same object as SamplingSettings, so assigning the concrete
    /// property also changes what callers see through the interface.
    /// </summary>
    ISamplingSettings IDynamicDataEntity.Sampling => SamplingSettings;

    protected GenericDynamicDataEntity()
    {
        SetDefaultValues();
    }

    protected GenericDynamicDataEntity(Guid id)
        : base(id)
    {
        SetDefaultValues();
    }

    /// <summary>
    /// Private, so it cannot clash with the base class's own private SetDefaultValues; each level
    /// sets only its own defaults.
    /// </summary>
    private void SetDefaultValues()
    {
        var maxFrequency = 1000f;
        // The second argument is 2.56 times the third: 1000 × 2.56 = 2560 and 1000, in
        // fixed-frequency mode.
        SamplingSettings = new StandardSamplingSettings(SamplingMode.FixedFrequency, maxFrequency * 2.56f, maxFrequency);
    }

    static GenericDynamicDataEntity()
    {
        const string typeName = "GenericDynamicDataEntity";
        PersistedElementDefinition<GenericDynamicDataEntity> persistanceDefinition;

        persistanceDefinition = new PersistedElementDefinition<GenericDynamicDataEntity>(typeName,
            new IPropertyDefinition<GenericDynamicDataEntity>[]
            {
                new ObjectDefinition<GenericDynamicDataEntity, StandardSamplingSettings>("SamplingSettings",
                    entity => entity.SamplingSettings, (entity, v) => entity.SamplingSettings = v)
            }, GenericDataEntity.PersistanceDefinition);

        PersistanceDefinition = persistanceDefinition;
    }
}
