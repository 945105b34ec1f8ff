using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Interfaces
{
	/// <summary>
	/// Provides support for State List control.
	/// </summary>
	public interface IStateListControl
	{
		/// <summary>
		/// Sets a number of States to the List.
		/// </summary>
		/// <param name="stateItems">The collection of state items to set.</param>
		void SetStates(IEnumerable<ILantariaStateItem> stateItems);

		/// <summary>
		/// Sets a single State.
		/// </summary>
		/// <param name="stateItem">State to set.</param>
		void SetState(ILantariaStateItem stateItem);

		/// <summary>
		/// Removes a single State.
		/// </summary>
		/// <param name="stateItemIdentifier">Identifier of the state to remove.</param>
		void RemoveState(ILantariaStateItemIdentifier stateItemIdentifier);

		/// <summary>
		/// Clears all States.
		/// </summary>
		void Clear();
	}
}
