/*
 * Defines system generated events by a message format, an event level and whether they are
 * acknowledgeable.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition
{
  public interface ILantariaSystemGeneratedEventDefinition : ILantariaEventDefinition
  {
    String MessageFormat { get; }

    LantariaEventLevel Level { get; }

    Boolean IsAcknowledgeable { get; }
  }
}
