/*
 * Describes an alarm event item whose Configuration is narrowed to an alarm event entity, with
 * SeverityFrom and SeverityTo levels.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
  public interface ILantariaAlarmEventItem : ILantariaSystemGeneratedEventItem
  {
    new ILantariaAlarmEventEntity Configuration { get; set; }
    SeverityLevel SeverityFrom { get; }
    SeverityLevel SeverityTo { get; }
  }
}
