/*
 * Marks a configuration node that owns a settable observable collection of data diagnostic event
 * entities.
 */
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery;

public interface IDataDiagnosticEventEntityOwner : IConfigurationNode
{
  LantariaObservableCollection<DataDiagnosticEventEntity> DataDiagnosticEventEntities { get; set; }
}
