/*
 * Declares a Profinet fieldbus register tied to an operating-mode boolean entity. It stores
 * nothing beyond what ProfinetBooleanEntityFieldbusRegister persists. Instances come from an
 * entity, from a Guid through the persistence factory, or from the parameterless constructor.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using PersistanceDefinition = ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<
    ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.ProfinetOperatingModeFieldbusRegister>;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using System;
using Serialization;

public class ProfinetOperatingModeFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
{
	/// <summary>
	/// No own property definitions are given. The parent definition is passed last, and the id
	/// lambda rebuilds the register from its Guid.
	/// </summary>
	public static readonly PersistanceDefinition PersistanceDefinition = new PersistanceDefinition(
		nameof(ProfinetOperatingModeFieldbusRegister),
		Array.Empty<IPropertyDefinition<ProfinetOperatingModeFieldbusRegister>>(),
		id => new ProfinetOperatingModeFieldbusRegister(id),
		ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition
	);

	#region Configurations
	public override IElementDefinition ElementDefinition => PersistanceDefinition;
	#endregion Configurations

	/// <summary>
	/// Only an OperatingModeBooleanEntity is accepted here, and it is handed to the base class.
	/// </summary>
	public ProfinetOperatingModeFieldbusRegister(OperatingModeBooleanEntity entity) : base(entity)
	{
	}

	public ProfinetOperatingModeFieldbusRegister(Guid id) : base(id)
	{
	}

	public ProfinetOperatingModeFieldbusRegister()
	{
	}
}
