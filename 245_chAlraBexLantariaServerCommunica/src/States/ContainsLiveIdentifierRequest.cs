using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to check if a LANTARIA state group contains the <see cref="Identifier"/>.</summary>
	[ProtoContract]
	public class ContainsLiveIdentifierRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// Deserialization goes through this constructor, so a received instance may have a null
		/// Identifier.
		/// </summary>
		private ContainsLiveIdentifierRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ContainsLiveIdentifierRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		/// <param name="identifier">Defines the identifier.</param>
		public ContainsLiveIdentifierRequest (
			Guid groupId, 
			ILantariaStateEntityIdentifier identifier)
		{
			GroupId		=	groupId;
			// The null check applies only when the request is built in code.
			Identifier	=	identifier ?? throw new ArgumentNullException (global::StringTable.Get(5803));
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

		/// <summary>Gets the identifier.</summary>
		[ProtoMember (2)]
		public ILantariaStateEntityIdentifier Identifier
		{
			get;
			// The concrete identifier type has to be known to protobuf-net for this interface
			// member to serialize.
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
