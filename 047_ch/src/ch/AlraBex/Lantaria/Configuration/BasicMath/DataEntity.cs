/*
 * Abstract base for the package's data entities. It fixes the device type, package and update
 * rate, and carries an optional unit. When no unit is set, the unit falls back to the default unit
 * of the physical quantity. Only an explicitly set unit is persisted and copied.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.BasicMath;

public abstract class DataEntity : Common.Configuration.DataEntities.DataEntity
{
	#region Persistence

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	/// <summary>
	/// Assigned once in the static constructor, chaining to the common data entity's definition.
	/// </summary>
	public static readonly PersistedElementDefinition<DataEntity> PersistanceDefinition;

	#endregion Persistence

	#region Properties

	public override DeviceType DeviceType
	{
		get { return DeviceType.Server; }
	}

	public override PackageIdentifier Package
	{
		get { return Lantaria.BasicMath.GlobalProvider.PackageId; }
	}

	public override TimeSpan QuickestUpdateRate
	{
		get { return TimeSpan.Zero; }
	}

	private Unit _unit;

	public virtual Unit Unit
	{
		// An explicitly set unit wins; otherwise the quantity's default is returned, and the
		// result is null when PhysicalQuantity is null.
		get { return _unit != null ? _unit : PhysicalQuantity?.DefaultUnit; }
		set { _unit = value; }
	}

	#endregion Properties

	#region Construction

	static DataEntity()
	{
		PersistanceDefinition = new PersistedElementDefinition<DataEntity>(nameof(DataEntity),
			new IPropertyDefinition<DataEntity>[]
			{
				new ObjectDefinition<DataEntity, Unit>(nameof(Unit), e => e._unit, (e, u) => e._unit = u, true)
			},
			Common.Configuration.DataEntities.DataEntity.PersistanceDefinition, null);
	}

	protected DataEntity()
	{
	}

	protected DataEntity(Guid id) : base(id)
	{
	}

	#endregion Construction

	#region Methods

	public override bool IsSynchronizedWith(IDataEntity other)
	{
		// No two entities of this type are ever reported as synchronized.
		return false;
	}

	protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
	{
		base.CopyFrom(sourceNode, cloneManager);

		if (sourceNode is DataEntity dataEntity)
		{
			// The field is copied, so a source relying on the fallback leaves the clone relying on
			// it too.
			_unit = dataEntity._unit;
		}
	}

	#endregion Methods
}
