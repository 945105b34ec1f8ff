/*
 * Represents one DSI digital channel of a DMS module as a boolean entity. The module is the owner
 * on every path: it is the configuration node, the device, the source of IsActive and the first
 * part of the display identifier. Persistence stores the module with the DefinitionId and later
 * finds the entity among the module's BooleanEntities by that id. The channel only contributes to
 * the name and the display identifier.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Definitions.Types;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

/// <summary>
/// Boolean with a value true if <see cref="Dsi"/> digital channel has a value of true be it on
/// the physical pin level or emulated and false if not.
/// </summary>
public class DsiBooleanEntity : DmsBooleanEntity
{
    #region Fields

    /// <summary>
    /// The description for <see cref="DsiBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<DsiBooleanEntity,
                                                     DmsModule,
                                                     Guid> PersistanceDefinition =
        new("DsiBooleanEntity",
            entity => entity.Module,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (DsiBooleanEntity)node.BooleanEntities.First(e => e.DefinitionId == guid));

    /// <summary>
    /// Must be unique among the module's BooleanEntities, since the restore lookup takes the first
    /// entity with this id and throws when none matches.
    /// </summary>
    private readonly Guid _definitionId;
    /// <summary>
    /// Only read for text: Name and SerializationDisplayedIdentifier append its localized form.
    /// </summary>
    private readonly Dsi _dsi;
    private readonly DmsModule _module;

    #endregion

    #region IConfigurationPersistable Members

    /// <see cref="IPersistable.ElementDefinition"/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region IDefinedObject Members

    /// <inheritdoc />
    public override Guid DefinitionId => _definitionId;

    #endregion

    #region IDefinitionCapableObject Members

    /// <see cref="IDefinitionCapableObject.Module"/>
    public DmsModule Module => _module;

    #endregion

    #region IDmsBooleanEntity Members

    /// <inheritdoc />
    public override IConfigurationNode ConfigurationNode => this.Module;

    /// <see cref="DsiBooleanEntity"/>
    public Dsi Dsi => _dsi;

    /// <inheritdoc />
    public override string Name => Properties.Resources.DsiBooleanEntity_TypeName + " " + this.Dsi.ToLocalizedString();

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => Module.GetStringHierarchy(ConfigurationView.Hardware, true) + " : DSI" + this.Dsi.ToLocalizedString();

    /// <inheritdoc />
    public override bool IsActive => Module.IsActive;

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => Module;

    #endregion

    #region Constructors

    /// <summary>
    /// Leaves the module unset, so the module-backed members throw until deserialization fills the
    /// fields.
    /// </summary>
    internal DsiBooleanEntity()
        : base(Properties.Resources.DsiBooleanEntity_TypeName)
    {
    }

    internal DsiBooleanEntity(DmsModule module, Dsi dsi, Guid definitionId)
        : base(Properties.Resources.DsiBooleanEntity_TypeName)
    {
        // Null is rejected because ConfigurationNode, Device, IsActive and the display identifier
        // all rely on the module.
        _module = module ?? throw new ArgumentNullException(nameof(module));
        _dsi = dsi;
        _definitionId = definitionId;
    }

    #endregion
}
