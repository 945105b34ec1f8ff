/*
 * Links a transition between two state values to the event definition associated with it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.States
{
  public interface ILantariaStateTransitionDefinition
  {
    ILantariaStateValue StateValueBefore { get; }

    ILantariaStateValue StateValueAfter { get;  }

    ILantariaEventDefinition EventDefinition { get; }
  }
}
