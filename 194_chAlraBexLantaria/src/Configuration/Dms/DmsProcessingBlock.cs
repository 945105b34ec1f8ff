/*
 * Base for processing blocks that belong to a DMS module. Subclasses supply the module through
 * GetModule, which both Module and GetParents use, and also the input channel and boolean entity
 * lookup.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Dms;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract class DmsProcessingBlock : ProcessingBlock
	{
		/// <summary>
		/// Has no properties of its own; its persisted fields come from
		/// ProcessingBlock.PersistanceDefinition, which is passed as the parent definition.
		/// </summary>
		public static readonly PersistedElementDefinition<DmsProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<DmsProcessingBlock>(
				"Dms.ProcessingBlock", new IPropertyDefinition<DmsProcessingBlock>[0], ProcessingBlock.PersistanceDefinition, null);

		public DmsModule Module => GetModule<DmsModule>();

		public abstract IDmsInputChannel InputChannel { get; }

		protected DmsProcessingBlock()
		{
		}

		protected DmsProcessingBlock(Guid id)
			: base(id)
		{
		}

		protected override void GetParents(List<IConfigurationNode> parents)
		{
			base.GetParents(parents);
			// The module is appended after the base parents, so it is last in the list.
			parents.Add(Module);
		}

		protected abstract T GetModule<T>() where T : DmsModule;

		public abstract void GetBooleanEntities<TBooleanEntity>(List<TBooleanEntity> list, Predicate<TBooleanEntity> filter) where TBooleanEntity : IBooleanEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override bool IsInvolvedInDevice(params DeviceType[] devices)
		{
			// True only when the DMS device type is among the arguments; with no arguments the
			// result is false.
			return new List<DeviceType>(devices).Contains(DmsGlobalProvider.DeviceType);
		}

		public virtual IScalarDataEntity GetSpeedReference()
		{
			return null;
		}
	}
}
