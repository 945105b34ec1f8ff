using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

/// <summary>
/// Register for reading boolean status values from a boolean fieldbus register.
/// </summary>
public class ProfinetDsiStatusFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
{
    #region Static fields, properties and methods

    /// <summary>
    /// PersistanceDefinition of the <see cref="ProfinetDsiStatusFieldbusRegister"/> class.
    /// </summary>
    public new static readonly PersistedElementDefinition<ProfinetDsiStatusFieldbusRegister> PersistanceDefinition;

    #endregion

    /// <summary>
    /// Definition of the persistance for this object.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// Creates a profinet boolean DSI entity register for the given <see cref="DsiBooleanEntity"/>.
    /// </summary>
    /// <param name="entity">The entity this register is used to reference.</param>
    public ProfinetDsiStatusFieldbusRegister(DsiBooleanEntity entity) : base(entity)
    {
    }

    /// <summary>
    /// Creates a profinet boolean DSI entity register with the preset id.
    /// </summary>
    /// <param name="id">Id provided for this register.</param>
    public ProfinetDsiStatusFieldbusRegister(Guid id) : base(id)
    {
    }

    /// <summary>
    /// Creates a profinet boolean DSI entity register with no preset values.
    /// </summary>
    public ProfinetDsiStatusFieldbusRegister()
    {
    }

    /// <summary>
    /// The DSI status layout adds no properties of its own; everything persisted comes from the
    /// boolean entity definition passed as base.
    /// </summary>
    static ProfinetDsiStatusFieldbusRegister()
    {
        // The factory lets loading recreate the register under its saved id through the Guid
        // constructor.
        PersistanceDefinition = new PersistedElementDefinition<ProfinetDsiStatusFieldbusRegister>(
            "PROFINET-DSI-STATUS-REGISTER",
            new IPropertyDefinition<ProfinetDsiStatusFieldbusRegister>[]
            {
            },
            id => new ProfinetDsiStatusFieldbusRegister(id),
            ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition);
    }
}
