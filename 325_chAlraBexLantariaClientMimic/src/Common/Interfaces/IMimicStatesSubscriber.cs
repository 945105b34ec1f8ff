/*
 * Contract for components that expose the state entities they watch and receive state items.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces
{
	public interface IMimicStatesSubscriber
	{
		IEnumerable<ILantariaStateEntity> StateEntities { get; }

		void ReceiveStates(IEnumerable<ILantariaStateItem> stateItems);
	}
}
