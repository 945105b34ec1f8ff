/*
 * Exposes a DMS physical-value constant entity as a Profinet float register. The caller may
 * override the unit and the rectifier, but each override is used only while it still fits the
 * constant. Persistence writes the override fields directly and so bypasses the getters' checks.
 * Those checks run, and may clear the override, on each read.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using PersistanceDefinition =
    ch.AlraBex.Lantaria.Persistance.Definitions.PersistedElementDefinition<
        ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.ProfinetPhysicalValueConstantEntityFieldbusRegister>;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

using System;
using System.Linq;
using Serialization;

public class ProfinetPhysicalValueConstantEntityFieldbusRegister :
	ProfinetFloatFieldbusRegister, IDmsPhysicalValueConstantEntityFieldbusRegister
{
	public static readonly PersistanceDefinition PersistanceDefinition = new PersistanceDefinition(
		nameof(ProfinetPhysicalValueConstantEntityFieldbusRegister),
		new IPropertyDefinition<ProfinetPhysicalValueConstantEntityFieldbusRegister>[]
		{
			new ObjectDefinition<ProfinetPhysicalValueConstantEntityFieldbusRegister, Unit>
				(nameof(Unit), fieldbusRegister => fieldbusRegister._unit,
					(fieldbusRegister, unit) => fieldbusRegister._unit = unit, true),
			new ObjectDefinition<ProfinetPhysicalValueConstantEntityFieldbusRegister, Rectifier>
				(nameof(Rectifier), fieldbusRegister => fieldbusRegister._rectifier,
					(fieldbusRegister, rectifier) => fieldbusRegister._rectifier = rectifier, true),
			new ObjectDefinition<ProfinetPhysicalValueConstantEntityFieldbusRegister, DmsPhysicalValueConstantEntity>
			(nameof(ConstantEntity), fieldbusRegister => fieldbusRegister.ConstantEntity,
				(fieldbusRegister, constantEntity) => fieldbusRegister.ConstantEntity = constantEntity, true)
		},
		id => new ProfinetPhysicalValueConstantEntityFieldbusRegister(id),
		ProfinetFloatFieldbusRegister.PersistanceDefinition
	);

	private Unit _unit;
	private Rectifier _rectifier;

	#region Configurations
	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override object ConfigurationItem => ConstantEntity;

	/// <summary>
	/// This getter, Unit and Rectifier all dereference ConstantEntity, so it must be set before any
	/// of them is read.
	/// </summary>
	public override DmsModule ReferencedModule => ConstantEntity.Module;

	public override Unit Unit
	{
		get
		{
			// The getter has a side effect. For example, if the override is in a different units
			// group from the constant's unit, it is set to null, the constant's unit is returned,
			// and the override stays gone on later reads.
			if (_unit != null)
			{
				if (ConstantEntity.ConstantValue.Unit.UnitsGroup.Equals(_unit.UnitsGroup)) //Custom unit must be of the same group.
				{
					return _unit;
				}
				_unit = null;
			}
			return ConstantEntity.ConstantValue.Unit;
		}
		set => _unit = value;
	}

	public override Unit DefaultUnit { get; }

	public override Rectifier Rectifier
	{
		get
		{
			// Same pattern as Unit. An override missing from the constant's CompatibleRectifiers
			// is dropped for good, and the constant's own rectifier is returned.
			if (_rectifier != null)
			{
				if (ConstantEntity.Rectifier.CompatibleRectifiers.Contains(_rectifier))
				{
					return _rectifier;
				}
				_rectifier = null;
			}
			return ConstantEntity.Rectifier;
		}
		set => _rectifier = value;
	}
	public DmsPhysicalValueConstantEntity ConstantEntity { get; set; }
	#endregion Configurations

	/// <summary>
	/// Neither constructor sets ConstantEntity. It must be assigned afterwards, either directly or
	/// through persistence.
	/// </summary>
	public ProfinetPhysicalValueConstantEntityFieldbusRegister()
	{
	}

	public ProfinetPhysicalValueConstantEntityFieldbusRegister(Guid id) : base(id)
	{
	}
}
