using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Common
{
	/// <summary>
	/// A live states subscription over a set of state entity identifiers. Membership may change
	/// through the collection below or through the Add, Remove and Clear methods. Start with
	/// notifyCurrentStates set sends the present states first, before any later changes.
	/// </summary>
	public interface ILiveStatesGroup
	{
		/// <summary>
		/// Gets the group id.
		/// </summary>
		/// <value>
		/// The group id.
		/// </value>
		Guid GroupId { get; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		string Name { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is active.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is active; otherwise, <c>false</c>.
		/// </value>
		bool Active { get; }

		/// <summary>
		/// Editable collection of the subscribed state entities.
		/// </summary>
		IExtendedCollection<ILantariaStateEntityIdentifier> StateEntityIdentifiers { get; }
		
		void AddIdentifiers( IEnumerable<ILantariaStateEntityIdentifier> identifiers );

		bool ContainsIdentifier( ILantariaStateEntityIdentifier identifier );

		/// <summary>
		/// Removes the specified identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		/// <returns>True if all the identifier were removed, false if one or more were not removed (and not present in the group).</returns>
		bool RemoveIdentifiers( IEnumerable<ILantariaStateEntityIdentifier> identifiers );
		/// <summary>
		/// Removes all items from the group.
		/// </summary>
		void ClearIdentifiers();
		/// <summary>
		/// Returns the subscribed identifiers as a sequence.
		/// </summary>
		IEnumerable<ILantariaStateEntityIdentifier> GetIdentifiers();

		/// <summary>
		/// Starts the current live states recording.
		/// </summary>
		void Start( bool notifyCurrentStates );
		/// <summary>
		/// Stops the current live states recording.
		/// </summary>
		void Stop();
	}
}
