using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply of an async LANTARIA state item request.</summary>
	[ProtoContract]
	public class GetStatesAsyncReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes each packet through this constructor, so it must not be
		/// removed.
		/// </summary>
		private GetStatesAsyncReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStatesAsyncReply"/> class.</summary>
		/// <param name="requestId">Specifies <see cref="RequestId"/>.</param>
		/// <param name="states">Specifies <see cref="States"/>.</param>
		/// <param name="packetId">Specifies <see cref="PacketId"/>.</param>
		/// <param name="packetNumber">Specifies <see cref="PacketNumber"/>.</param>
		public GetStatesAsyncReply (
			Guid requestId, 
			IEnumerable<ILantariaStateItem> states,
			DataPacketIdentifier packetId,
			int packetNumber)
		{
			// The receiver matches packets to their request by this id.
			RequestId	=	requestId;
			// The sequence is stored as given and may be null.
			States		=	states;
			PacketId	=	packetId;
			// The number orders packets that share the same PacketId.
			PacketNumber=	packetNumber;
		}


		#endregion


		#region properties

		/// <summary>Gets the id of the request.</summary>
		[ProtoMember (1)]
		public Guid RequestId
		{
			get;
			private set;
		}

		/// <summary>Gets the state items.</summary>
		[ProtoMember (2)]
		public IEnumerable<ILantariaStateItem> States
		{
			get;
			private set;
		}

		/// <summary>Gets the packet id of the message relevant if the message is over limit and needs to be transfered in packets.</summary>
		[ProtoMember (3)]
		public DataPacketIdentifier PacketId 
		{ 
			// Tags 1 to 4 form the wire contract, so their numbers must not change.
			get; 
			private set; 
		}

		/// <summary>Gets the packet number of the transfered packet over limit packets.</summary>
		[ProtoMember (4)]
		public int PacketNumber 
		{ 
			get; 
			private set; 
		}

		#endregion


		#region methods

		#endregion
	}
}
