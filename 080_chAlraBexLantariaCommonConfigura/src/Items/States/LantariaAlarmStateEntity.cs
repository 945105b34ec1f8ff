using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
    public class LantariaAlarmStateEntity : LantariaStateEntity
    {
        public new static readonly PersistedElementDefinition<LantariaAlarmStateEntity> PersistanceDefinition;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override ILantariaStateDefinition Definition => StatesDefinitionProvider.AlarmState.Definition;

        public LantariaAlarmStateEntity()
        {
        }

        protected LantariaAlarmStateEntity(Guid id)
            : base(id)
        {
        }

        static LantariaAlarmStateEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<LantariaAlarmStateEntity>(nameof(LantariaAlarmStateEntity), Array.Empty<IPropertyDefinition<LantariaAlarmStateEntity>>(), LantariaStateEntity.PersistanceDefinition);
        }
    }
}
