using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to remove <see cref="Identifiers"/> from a LANTARIA state group <see cref="GroupId"/>.</summary>
	[ProtoContract]
	public class RemoveLiveIdentifiersRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so Identifiers may be null on a
		/// received request.
		/// </summary>
		private RemoveLiveIdentifiersRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="RemoveLiveIdentifiersRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		/// <param name="identifiers">Defines the identifiers to remove.</param>
		public RemoveLiveIdentifiersRequest (
			Guid groupId, 
			IEnumerable<ILantariaStateEntityIdentifier> identifiers)
		{
			GroupId		=	groupId;
			// Null is rejected, but an empty collection passes, and the sequence is not copied.
			Identifiers	=	identifiers ?? throw new ArgumentNullException (global::StringTable.Get(5857));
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
			// Tag 2 is part of the wire contract, so changing it breaks compatibility with
			// existing peers.
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
