using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
    public class LantariaGenericStateEntity : LantariaStateEntity
    {
        public new static readonly PersistedElementDefinition<LantariaGenericStateEntity> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public LantariaGenericStateEntity(ILantariaStateDefinition definition)
            : base(definition, null, null)
        {
        }

        protected LantariaGenericStateEntity(Guid id)
            : base(id)
        {
        }

        static LantariaGenericStateEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<LantariaGenericStateEntity>(nameof(LantariaGenericStateEntity), Array.Empty<IPropertyDefinition<LantariaGenericStateEntity>>(), LantariaStateEntity.PersistanceDefinition);
        }
    }
}
