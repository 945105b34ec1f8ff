using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Common
{
	/// <summary>
	/// A live events subscription selected both by filter constraints and by entity identifiers;
	/// the two sets are managed separately.
	/// </summary>
	public interface ILiveEventsGroup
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
		/// Adds filter constraints limiting which events the group delivers.
		/// </summary>
		void AddConstraints( IEnumerable<IEventFilterConstraint> constraints );

		bool ContainsConstraint( IEventFilterConstraint constraint );

		/// <summary>
		/// Removes the specified constraints.
		/// </summary>
		/// <param name="constraints">The constraints.</param>
		/// <returns>True if all the constraints were removed, false if one or more were not removed (and not present in the group).</returns>
		bool RemoveConstraints( IEnumerable<IEventFilterConstraint> constraints );
		/// <summary>
		/// Removes all items from the group.
		/// </summary>
		void ClearConstraints();
		/// <summary>
		/// Returns the constraints as an array, so later changes to the group do not alter it.
		/// </summary>
		IEventFilterConstraint[] GetConstraints();


		/// <summary>
		/// Adds event entities whose events the group delivers.
		/// </summary>
		void AddIdentifiers( IEnumerable<ILantariaEventEntityIdentifier> identifiers );

		bool ContainsIdentifier( ILantariaEventEntityIdentifier identifier );

		/// <summary>
		/// Removes the specified identifiers.
		/// </summary>
		/// <param name="identifiers">The identifiers.</param>
		/// <returns>True if all the identifier were removed, false if one or more were not removed (and not present in the group).</returns>
		bool RemoveIdentifiers( IEnumerable<ILantariaEventEntityIdentifier> identifiers );
		/// <summary>
		/// Removes all items from the group.
		/// </summary>
		void ClearIdentifiers();
		/// <summary>
		/// Identifiers come back as a sequence; enumerate it before changing the group.
		/// </summary>
		IEnumerable<ILantariaEventEntityIdentifier> GetIdentifiers();

		/// <summary>
		/// Starts the current live events recording.
		/// </summary>
		void Start(TimeSpan depthInPast);
		/// <summary>
		/// Starts without replaying any past events, unlike the overload taking a depth.
		/// </summary>
		void Start();
		/// <summary>
		/// Stops the current live events recording.
		/// </summary>
		void Stop();
	}
}
