/*
 * Forms the abstract base for data entities of DMS devices. Device type and package come from
 * DmsGlobalProvider, and the update rate comes from the owning processing block's module.
 * Persistence adds no properties of its own and chains to the DataEntity definition. Parent lookup
 * returns the stored Parent directly in the hardware view and defers to the base class otherwise.
 * Subclasses must supply GetBooleanEntities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms;

public abstract class DmsDataEntity : DataEntity, IBooleanEntityProvider, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject
{
	private static readonly IBooleanEntity[] _booleanEntities;

	public static readonly PersistedElementDefinition<DmsDataEntity> PersistanceDefinition;

	public DmsProcessingBlock ProcessingBlock => GetProcessingBlock<DmsProcessingBlock>();

	public override DeviceType DeviceType => DmsGlobalProvider.DeviceType;

	public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

	public override PackageIdentifier Package => DmsGlobalProvider.PackageId;

	public override TimeSpan QuickestUpdateRate => TimeSpan.Zero;

	/// <summary>
	/// Follows the processing block's module, so changing that module's standard rate changes this
	/// entity's rate.
	/// </summary>
	public override TimeSpan UpdateRate => ProcessingBlock.Module.StandardUpdateRate;

	/// <summary>
	/// Defaults to the shared empty array; subclasses override to expose entities.
	/// </summary>
	public virtual IEnumerable<IBooleanEntity> BooleanEntities => _booleanEntities;

	static DmsDataEntity()
	{
		_booleanEntities = Array.Empty<IBooleanEntity>();
		// The empty property list means only properties inherited from
		// DataEntity.PersistanceDefinition are persisted.
		PersistanceDefinition = new PersistedElementDefinition<DmsDataEntity>(LantariaClassIdentifier.DmsDataEntity, new IPropertyDefinition<DmsDataEntity>[0], DataEntity.PersistanceDefinition, null);
	}

	protected DmsDataEntity()
	{
	}

	protected DmsDataEntity(Guid id)
		: base(id)
	{
	}

	public override bool IsSynchronizedWith(IDataEntity other)
	{
		// No other entity ever counts as synchronized with a DMS entity.
		return false;
	}

	public override bool IsInvolvedInDevice(params DeviceType[] devices)
	{
		// True only when the DMS device type is among the arguments, so an empty argument list
		// yields false.
		return new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType);
	}

	public abstract void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity;

	protected override void GetParents(List<IConfigurationNode> parents)
	{
		base.GetParents(parents);
		// The processing block is appended after whatever parents the base class adds.
		parents.Add(ProcessingBlock);
	}

	public override IConfigurationNode GetParent(ConfigurationView view)
	{
		// Only the hardware view skips the base view lookup and uses the stored Parent.
		if (!view.Equals(ConfigurationView.Hardware))
		{
			return base.GetParent(view);
		}
		return base.Parent;
	}

	protected override void ValidateNode(ValidationResultCollection results)
	{
		base.ValidateNode(results);
		if (ProcessingBlock != null)
		{
			// Select is lazy, so names are read from the block's entities when the validator runs,
			// not here.
			IEnumerable<string> names = ProcessingBlock.GetDataEntities().Select((IDataEntity de) => de.Name);
			// Reports an ActivationError under this fixed rule id when Name also occurs among the
			// names of the block's data entities.
			this.ValidateProperty((DmsDataEntity pb) => names, ValidationResultLevel.ActivationError, new Guid("FD4E7CAA-42D2-4712-9A38-D1F2E4451931"), nameof(Name), new UniqueInSequenceValidator<DmsDataEntity, string, IEnumerable<string>>((DmsDataEntity f) => base.Name, (DmsDataEntity pb) => names), results);
		}
	}
}
