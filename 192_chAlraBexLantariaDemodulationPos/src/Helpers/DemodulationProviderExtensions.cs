/*
 * Collects the entities a demodulation provider exposes: active data entities, active event
 * entities other than data-diagnostic ones, and active state entities. Union drops duplicates
 * under default equality, and ToArray evaluates the filters once so callers get a fixed snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing.Helpers;

public static class DemodulationProviderExtensions
{
    public static IEnumerable<ILantariaEntity> GetProvidedEntities(this IDemodulationProvider demodulationProvider)
    {
        var dataEntities = demodulationProvider.AllDataEntities.Where(e => e.IsActive);
        var eventEntities = demodulationProvider.GetEventEntities().Where(e => e.Type != LantariaEventType.DataDiagnostic && e.IsEntityActive);
        var stateEntities = demodulationProvider.GetStateEntities().Where(e => e.IsEntityActive);
        return dataEntities.OfType<ILantariaEntity>().Union(eventEntities).Union(stateEntities).ToArray();
    }
}
