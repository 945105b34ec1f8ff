/*
 * Turns one operating mode of a DMS module into a boolean entity, one entity per mode and module,
 * each with its own DefinitionId. Persistence stores the module and that id, and restores the
 * entity by searching the module's BooleanEntities for the id and casting the first match. The
 * module is also the configuration node, the device and the source of IsActive. An entity
 * therefore counts as active exactly when its module does, whatever mode it stands for.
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
/// Boolean with a value true if <see cref="OperatingMode"/> is the one selected for the module and
/// false if not.
/// </summary>
public class OperatingModeBooleanEntity : DmsBooleanEntity
{
    #region Fields

    /// <summary>
    /// The description for <see cref="OperatingModeBooleanEntity"/> objects.
    /// </summary>
    public static readonly ProvidedElementDefinition<OperatingModeBooleanEntity,
                                                     DmsModule,
                                                     Guid> PersistanceDefinition =
        new("OperatingModeBooleanEntity",
            entity => entity.Module,
            (entity, node) => entity.DefinitionId,
            (node, guid) => (OperatingModeBooleanEntity) node.BooleanEntities.First(e => e.DefinitionId == guid));

    /// <summary>
    /// Restore key. A duplicate id within the module would make the lookup return whichever entity
    /// comes first.
    /// </summary>
    private readonly Guid _definitionId;
    /// <summary>
    /// Feeds only the name and the display identifier; the identifier renders as the module's
    /// hardware hierarchy followed by " : Mode = " and the localized mode.
    /// </summary>
    private readonly OperatingMode _operatingMode;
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

    /// <see cref="OperatingModeBooleanEntity"/>
    public OperatingMode OperatingMode => _operatingMode;

    /// <inheritdoc />
    public override string Name => Properties.Resources.OperatingModeBooleanEntity_TypeName + " " + this.OperatingMode.ToLocalizedString();

    /// <inheritdoc />
    public override string SerializationDisplayedIdentifier => Module.GetStringHierarchy(ConfigurationView.Hardware, true) + " : Mode = " + this.OperatingMode.ToLocalizedString();

    /// <inheritdoc />
    public override bool IsActive => Module.IsActive;

    #endregion

    #region IBooleanEntity Members

    /// <inheritdoc />
    public override IDevice Device => Module;

    #endregion

    #region Constructors

    /// <summary>
    /// Leaves module and mode unset; members reading the module throw until deserialization fills
    /// the fields.
    /// </summary>
    internal OperatingModeBooleanEntity()
        : base(Properties.Resources.OperatingModeBooleanEntity_TypeName)
    {
    }

    internal OperatingModeBooleanEntity(DmsModule module, OperatingMode operatingMode, Guid definitionId)
        : base(Properties.Resources.OperatingModeBooleanEntity_TypeName)
    {
        // Null is rejected here, as every module-backed member dereferences the module without a
        // check.
        _module = module ?? throw new ArgumentNullException(nameof(module));
        _operatingMode = operatingMode;
        _definitionId = definitionId;
    }

    #endregion
}
