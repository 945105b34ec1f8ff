using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to add <see cref="Identifiers"/> to a LANTARIA state group <see cref="GroupId"/>.</summary>
	[ProtoContract]
	public class AddLiveIdentifiersRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net uses this constructor when it deserializes, and that path skips the null
		/// check in the public constructor.
		/// </summary>
		private AddLiveIdentifiersRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="AddLiveIdentifiersRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		/// <param name="identifiers">	Defines the identifiers to add.</param>
		public AddLiveIdentifiersRequest (
			Guid groupId, 
			IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			GroupId		=	groupId;
			// Null is rejected here, but an empty collection passes, and the sequence is stored as
			// given rather than copied.
			Identifiers	=	identifiers ?? throw new ArgumentNullException (global::StringTable.Get(5799));
		}
		#endregion


		#region properties

		/// <summary>Gets the id of the live group.</summary>
		[ProtoMember (1)]
		public Guid GroupId
		{
			get;
			private set;
		}

		/// <summary>Gets a collection of identifiers.</summary>
		[ProtoMember (2)]
		public IEnumerable<ILantariaStateEntityIdentifier> Identifiers
		{
			get;
			// Tag 2 is part of the wire contract with clients, so renumbering it breaks peers that
			// still use the old tags.
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
