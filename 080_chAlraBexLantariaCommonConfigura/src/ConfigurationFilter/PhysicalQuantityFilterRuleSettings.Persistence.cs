/*
 * Supplies the persistence side of the physical quantity filter rule: its node type, the element
 * definition used to store it, and an empty child list. The static constructor builds that
 * definition once. It maps PropertyId.Value to the Value property as persisted, creates instances
 * through the Guid constructor, and chains in the base FilterRuleSettings definition.
 */
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System.Collections.Generic;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;

/// <summary>
/// Where the setting of a physical quantity is of interest, and does not need 
/// any other setting.
/// </summary>
public partial class PhysicalQuantityFilterRuleSettings : FilterRuleSettings
{
    public static readonly PersistedElementDefinition<PhysicalQuantityFilterRuleSettings> PersistanceDefinition;

    protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.PhysicalQuantityFilterRuleSettings;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// No child nodes are reported, so this rule is a leaf in the configuration tree.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
    }

    static PhysicalQuantityFilterRuleSettings()
    {
        var id = GuidProvider.GetNodeTypeGuid(ConfigurationNodeTypeProvider.PhysicalQuantityFilterRuleSettings);
        var properties = new IPropertyDefinition<PhysicalQuantityFilterRuleSettings>[]
        {
            new ObjectDefinition<PhysicalQuantityFilterRuleSettings, PhysicalQuantity>(PropertyId.Value, n => n.Value, (n, v) => n.Value = v, isPersisted: true)
        };
        PersistanceDefinition = new PersistedElementDefinition<PhysicalQuantityFilterRuleSettings>(id, properties, id => new PhysicalQuantityFilterRuleSettings(id), FilterRuleSettings.PersistanceDefinition);
    }
}
