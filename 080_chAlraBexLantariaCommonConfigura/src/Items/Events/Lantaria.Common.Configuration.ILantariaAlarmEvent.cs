/*
 * Describes an alarm event entity that is both system generated and provided, with its
 * configuration node typed as IAlarm.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

public interface ILantariaAlarmEventEntity : ILantariaSystemGeneratedEventEntity, ILantariaProvidedEventEntity
{
  IAlarm ConfigurationNode { get; }
}
