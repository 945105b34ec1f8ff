/*
 * Declares a Profinet fieldbus register for a DMS logical-function boolean entity. It adds no
 * persisted properties of its own and defers the rest to ProfinetBooleanEntityFieldbusRegister.
 * Its persistence definition chains to the base class's definition and rebuilds instances from a
 * Guid.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using PersistanceDefinition = ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<
    ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.ProfinetLogicalFunctionOutputByteFieldbusRegister>;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using System;
using ch.AlraBex.Lantaria.Configuration.Serialization;

public class ProfinetLogicalFunctionOutputByteFieldbusRegister : ProfinetBooleanEntityFieldbusRegister
{
	/// <summary>
	/// The empty property array means no extra fields are stored for this type. The id factory uses
	/// the Guid constructor below.
	/// </summary>
	public static readonly PersistanceDefinition PersistanceDefinition = new PersistanceDefinition(
		nameof(ProfinetLogicalFunctionOutputByteFieldbusRegister),
		Array.Empty<IPropertyDefinition<ProfinetLogicalFunctionOutputByteFieldbusRegister>>(),
		id => new ProfinetLogicalFunctionOutputByteFieldbusRegister(id),
		ProfinetBooleanEntityFieldbusRegister.PersistanceDefinition
	);

	#region Configurations
	/// <summary>
	/// Returns the static definition so persistence sees this subtype rather than the base type.
	/// </summary>
	public override IElementDefinition ElementDefinition => PersistanceDefinition;
	#endregion Configurations

	/// <summary>
	/// Wraps the given logical-function entity through the base constructor.
	/// </summary>
	public ProfinetLogicalFunctionOutputByteFieldbusRegister(DmsLogicalFunctionBooleanEntity entity) : base(entity)
	{
	}

	public ProfinetLogicalFunctionOutputByteFieldbusRegister(Guid id) : base(id)
	{
	}

	public ProfinetLogicalFunctionOutputByteFieldbusRegister()
	{
	}
}
