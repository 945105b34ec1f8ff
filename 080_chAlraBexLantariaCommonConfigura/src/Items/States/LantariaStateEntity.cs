using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
    public class LantariaStateEntity : ConfigurationNode, ILantariaStateEntity
    {
        public static readonly PersistedElementDefinition<LantariaStateEntity> PersistanceDefinition;

        private readonly ILantariaStateDefinition _definition;

        private readonly Func<IEnumerable<ILantariaEntity>> _sourceEntitiesProvider;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => ConfigurationNodeTypeProvider.StateEntity;

        public virtual ILantariaStateDefinition Definition => _definition;

        public virtual Guid DefinitionId => Definition?.Id ?? Guid.Empty;

        public virtual bool CanTriggerDataLogging => false;

        public virtual IEnumerable<ILantariaEntity> SourceEntities
        {
            get
            {
                IEnumerable<ILantariaEntity> sourceEntities = _sourceEntitiesProvider?.Invoke();
                return sourceEntities ?? Enumerable.Empty<ILantariaEntity>();
            }
        }

        public ILantariaStateEntityIdentifier Identifier => new LantariaStateEntityIdentifier(Id, Revision, DefinitionId);

        ILantariaEntityIdentifier ILantariaEntity.Identifier => Identifier;

        public string EntityName => Name;

        public virtual bool IsEntityActive => IsActive;

        public DataType DataType => DataType.State;

        public virtual DataDomain DataDomain => Definition?.DataDomain ?? DataDomain.Undefined;

        public LantariaStateEntity(ILantariaStateDefinition definition, IConfigurationNode owner, Func<IEnumerable<ILantariaEntity>> sourceEntitiesProvider)
        {
            _definition = definition ?? throw new ArgumentNullException(nameof(definition));
            _sourceEntitiesProvider = sourceEntitiesProvider;
            Parent = owner;
        }

        protected LantariaStateEntity(Guid id)
            : base(id)
        {
        }

        protected LantariaStateEntity()
        {
        }

        public override string GetDefaultName()
        {
            return Definition?.Name;
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            return Parent;
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        static LantariaStateEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<LantariaStateEntity>(nameof(LantariaStateEntity), Array.Empty<IPropertyDefinition<LantariaStateEntity>>(), ConfigurationNode.PersistanceDefinition);
        }
    }
}
