using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to try read the next state item with <see cref="ReaderId"/> from a reader.</summary>
	[ProtoContract]
	public class TryReadStateItemRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must stay even though it has
		/// no callers.
		/// </summary>
		private TryReadStateItemRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="TryReadStateItemRequest"/> class.</summary>
		/// <param name="readerId">Specifies <see cref="ReaderId"/>.</param>
		public TryReadStateItemRequest (Guid readerId)
		{
			// The id should come from an OpenReaderReply.
			ReaderId		=	readerId;
		}
		#endregion


		#region properties

		/// <summary>Gets the id of the reader.</summary>
		[ProtoMember (1)]
		public Guid ReaderId
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
