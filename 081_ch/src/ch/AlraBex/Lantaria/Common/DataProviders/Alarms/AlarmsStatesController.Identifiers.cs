namespace ch.AlraBex.Lantaria.Common.DataProviders.Alarms
{
  using System.Collections.Generic;
  using System.Linq;

  using ch.AlraBex.Lantaria.Common.Configuration;
  using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
  using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;

  public partial class AlarmsStatesController
    {
        private void InitializeAlarmStatesIdentifiers()
        {
            var alarmStateEntities = new List<ILantariaStateEntity>();
            var alarmStateDefinitionId = StatesDefinitionProvider.AlarmState.Definition.Id;

            foreach (var dataEntity in this._treatedEntities.Where(this.Predicate))
            {
                this.Extractor(dataEntity);
                var stateEntity = ((IAlarmStateEntityOwner)dataEntity).GetStateEntity(alarmStateDefinitionId);
                if (stateEntity != null)
                {
                    this._dataEntityIdStateEntityIdentifier.Add(dataEntity.Id, stateEntity.Identifier);
                    alarmStateEntities.Add(stateEntity);
                }
            }

            foreach (var point in this._treatedPoints.OfType<IAlarmStateEntityOwner>())
            {
                var stateEntity = point.GetStateEntity(alarmStateDefinitionId);
                if (stateEntity == null)
                {
                    continue;
                }

                var dataEntityIds = point.GetDataEntities().Where(this.Predicate).Select(e => e.Id).ToArray();
                if (dataEntityIds.Length > 0 && !this._pointIdentifierDataEntityIds.ContainsKey(stateEntity.Identifier))
                {
                    this._pointIdentifierDataEntityIds.Add(stateEntity.Identifier, dataEntityIds);
                    alarmStateEntities.Add(stateEntity);
                }
            }

            this.TreatedAlarmStateEntities = alarmStateEntities;
        }
    }
}
