using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.States
{
	public class TransientMachineStatesGroup : TransientMachineStates
	{
		public new static readonly PersistedElementDefinition<TransientMachineStatesGroup> PersistanceDefinition = new PersistedElementDefinition<TransientMachineStatesGroup>(nameof(TransientMachineStatesGroup), new IPropertyDefinition<TransientMachineStatesGroup>[0], id => new TransientMachineStatesGroup(id), TransientMachineStates.PersistanceDefinition);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		[DependsOnProperty(nameof(Parent))]
		public MachineStatesGroup MachineStatesGroup => Parent as MachineStatesGroup;

		public IStaticDataEntity LimitSourcePropertyAccessor
		{
			get
			{
				return LimitSource;
			}
			set
			{
				LimitSource = value;
			}
		}

		public TransientMachineStatesGroup()
		{
		}

		protected TransientMachineStatesGroup(Guid id)
			: base(id)
		{
		}
	}
}
