using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class ProcessingBlock : ConfigurationNode, IProcessingBlock
	{
		public static readonly PersistedElementDefinition<ProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<ProcessingBlock>("ProcessingBlock", CreatePropertyDefinitions(), ConfigurationNode.PersistanceDefinition, null);

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public virtual CheckState CheckState => IsDisabled ? CheckState.NotChecked : CheckState.Checked;

		public virtual ProcessingBlockDescriptor ProcessingBlockDescriptor => null;

		protected ProcessingBlock()
		{
			InitializeStateEntities();
		}

		protected ProcessingBlock(Guid id)
			: base(id)
		{
			InitializeStateEntities();
		}

		protected ProcessingBlock(IIdProvider idProvider)
			: base(idProvider.GetNewId())
		{
			InitializeStateEntities();
		}

		public abstract void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;

		public Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity
		{
			Dictionary<Guid, TEntity> entities = new Dictionary<Guid, TEntity>();
			GetEntities(entities);
			return entities;
		}
	}
}
