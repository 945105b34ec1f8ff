/*
 * Defines the abstract base for configuration entities that map to one OPC UA node string and sit
 * under an OPC UA processing block. The node string is persisted on top of the inherited
 * data-entity properties. The block supplies the update rate, the Hardware-view parent and the
 * scope in which names must be unique. The default name comes from the last segment of the node
 * path, or else from the entity's position in the block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.OpcUa;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.OpcUa;
using ch.AlraBex.Lantaria.Persistance.Definitions;
namespace ch.AlraBex.Lantaria.Configuration.OpcUa;

[UniqueValidationClass("OpcUaProcessingBlock", "Name", "A659AFA4-5024-4315-8596-FFEA656FAF7E", Level = ValidationResultLevel.ActivationError)]
public abstract class OpcUaDataEntity : DataEntity
{
    /// <summary>
    /// Declares one persisted property, the node string, and passes
    /// DataEntity.PersistanceDefinition as the base definition so inherited properties are chained
    /// in.
    /// </summary>
    public static readonly PersistedElementDefinition<OpcUaDataEntity> PersistanceDefinition = new PersistedElementDefinition<OpcUaDataEntity>("OpcUa_OpcUaDataEntity", new IPropertyDefinition<OpcUaDataEntity>[1]
    {
        new ObjectDefinition<OpcUaDataEntity, string>("OpcUaNode", (OpcUaDataEntity entity) => entity.OpcUaNode, delegate (OpcUaDataEntity entity, string v)
        {
            entity.OpcUaNode = v;
        })
    }, DataEntity.PersistanceDefinition, null);

    protected override ConfigurationNodeType NodeType => OpcUaConfigurationNodeTypeProvider.OpcUaDataEntity;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa), "OpcUaNode")]
    public string OpcUaNode
    {
        get
        {
            return GetValue<string>("OpcUaNode");
        }
        set
        {
            SetValue(value, "OpcUaNode");
        }
    }

    public override DeviceType DeviceType => OpcUaGlobalProvider.DeviceType;

    public override ch.AlraBex.Lantaria.PackageIdentifier Package => OpcUaGlobalProvider.PackageId;

    /// <summary>
    /// Read from the base value store. OpcUaDevice depends on this property in turn, so the device
    /// is always derived from the current block.
    /// </summary>
    [DependsOnProperty("Parent")]
    public OpcUaProcessingBlock OpcUaProcessingBlock => GetValue<OpcUaProcessingBlock>("OpcUaProcessingBlock");

    public override IPoint Point => OpcUaProcessingBlock;

    [DependsOnProperty("OpcUaProcessingBlock")]
    public OpcUaDevice OpcUaDevice => OpcUaProcessingBlock?.Device;

    protected OpcUaDataEntity()
    {
    }

    protected OpcUaDataEntity(Guid id)
        : base(id)
    {
    }

    public override void GetViews(List<ConfigurationView> views)
    {
        if (!views.Contains(ConfigurationView.Hardware))
        {
            views.Add(ConfigurationView.Hardware);
        }
    }

    /// <summary>
    /// An entity with no block reports TimeSpan.Zero rather than throwing.
    /// </summary>
    public override TimeSpan QuickestUpdateRate => OpcUaProcessingBlock?.PublishingInterval.ToTimeSpan() ?? TimeSpan.Zero;

    /// <summary>
    /// Like QuickestUpdateRate, gives zero when the entity is not yet attached to a processing block.
    /// </summary>
    public override TimeSpan UpdateRate => OpcUaProcessingBlock?.PublishingInterval.ToTimeSpan() ?? TimeSpan.Zero;

    /// <summary>
    /// If the other entity is a server entity, the server side's own logic decides. Two OPC UA
    /// entities count as synchronized only when their blocks compare equal with ==, which includes
    /// both being unattached. Any other kind of entity gives false.
    /// </summary>
    public override bool IsSynchronizedWith(IDataEntity other)
    {
        if (other != null && other.DeviceType.Equals(DeviceType.Server))
        {
            return other.IsSynchronizedWith(this);
        }
        if (other is OpcUaDataEntity opcUaDataEntity)
        {
            return opcUaDataEntity.OpcUaProcessingBlock == OpcUaProcessingBlock;
        }
        return false;
    }

    public override string GetDefaultName()
    {
        // A node path is split on backslashes and then on colons, keeping the last piece each
        // time. For example, "Folder\Sub:Temp" gives "Sub:Temp" and then "Temp".
        if (!string.IsNullOrEmpty(OpcUaNode))
        {
            return OpcUaNode.Split('\\').Last().Split(':')
                .Last();
        }
        // Without a node, the name is the localized Tag text plus the entity's one-based index in
        // its block, so index 2 gives "Tag 3". With no processing block the index is 0, giving
        // "Tag 1".
        int value = ((base.ProcessingBlock != null) ? OpcUaProcessingBlock.Entities.IndexOf(this) : 0);
        return $"{ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa.Tag} {value + 1}";
    }

    public override ValidationRuleSet GetValidationRules()
    {
        ValidationRuleSet validationRules = base.GetValidationRules();
        // Adds a rule to the inherited rules: this entity's name must be unique among the names of
        // all data entities in its block, or an activation error is reported. The last lambda
        // names the block as the node the result relates to.
        return new ValidationRuleSet(GetType(), new List<IValidationRule>
        {
            new EnumerableComparisonValidationRule<OpcUaDataEntity>(ValidationResultLevel.ActivationError, (OpcUaDataEntity de) => new string[1] { de.Name }, (OpcUaDataEntity de) => de.OpcUaProcessingBlock.GetDataEntities().Select((IDataEntity e) => e.Name), EnumerableComparisonType.IsUnique, (OpcUaDataEntity de) => string.Format(ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa.TagNameMustBeUniqueValidation, de.Name), null, (OpcUaDataEntity de) => de.OpcUaProcessingBlock)
        }, validationRules);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == "OpcUaProcessingBlock" && base.IsAutoNaming)
        {
            RaisePropertyChanged("ModifiedName");
        }
    }

    /// <summary>
    /// Yields null when the block is not of type T.
    /// </summary>
    protected override T GetProcessingBlock<T>()
    {
        return OpcUaProcessingBlock as T;
    }

    protected override bool IsInView(ConfigurationView view)
    {
        return object.Equals(view, ConfigurationView.Hardware);
    }

    /// <summary>
    /// True only when the OPC UA device type is among the arguments, so no arguments means false.
    /// </summary>
    public override bool IsInvolvedInDevice(params DeviceType[] devices)
    {
        return new List<DeviceType>(devices).Contains(OpcUaGlobalProvider.DeviceType);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
    {
        base.CopyFrom(sourceNode, cloneManager);
        // Only the node string is copied here; the base class copies everything else first.
        if (sourceNode is OpcUaDataEntity opcUaDataEntity)
        {
            OpcUaNode = opcUaDataEntity.OpcUaNode;
        }
    }

    public void CopyFrom(ConfigurationNode sourceNode, bool keepId)
    {
        // The current Id is saved before copying and restored afterwards when keepId is set, so
        // any Id change from the copy is undone.
        Guid id = Id;
        // A fresh clone manager is built from the source's type for this single copy.
        CopyFrom(sourceNode, new ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager(sourceNode.Type));
        if (keepId)
        {
            Id = id;
        }
    }

    protected override void GetParents(List<IConfigurationNode> parents)
    {
        base.GetParents(parents);
        // The block is appended after the base parents, and is null if the entity is not attached.
        parents.Add(OpcUaProcessingBlock);
    }

    public override IConfigurationNode GetParent(ConfigurationView view)
    {
        // The block is the parent only in the Hardware view; other views fall back to the base
        // class.
        if (!view.Equals(ConfigurationView.Hardware))
        {
            return base.GetParent(view);
        }
        return OpcUaProcessingBlock;
    }

    protected override ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IScalarDataEntity GetSpeedReference()
    {
        return null;
    }
}
