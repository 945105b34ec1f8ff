/*
 * Provides two state entity filters that a state condition can use to narrow the entities offered,
 * each also naming the configuration views to show. Filtering is lazy: items are yielded one at a
 * time as the result is enumerated.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Conditions
{
    public class LantariaMachineStateFilter : ILantariaStateEntityFilter
    {
        public ConfigurationView[] Views { get { return new[] { ConfigurationView.Machinery }; } }
        public IEnumerable<ILantariaStateEntity> Filter(IEnumerable<ILantariaStateEntity> stateEntities)
        {
            foreach (var item in stateEntities)
            {
                if (item is IMachineState)
                    yield return item;
            }
        }
    }
    public class LantariaPointAlarmStateFilter : ILantariaStateEntityFilter
    {
        public ConfigurationView[] Views { get { return new[] { ConfigurationView.Machinery, ConfigurationView.Hardware }; } }
        public IEnumerable<ILantariaStateEntity> Filter(IEnumerable<ILantariaStateEntity> stateEntities)
        {
            foreach (var item in stateEntities)
            {
                // An item passes only when its definition id equals that of the predefined alarm
                // state definition, so entities with any other state definition are skipped.
                if (item.Definition.Id == StatesDefinitionProvider.AlarmState.Definition.Id)
                    yield return item;
            }       
        }
    }
}
