using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to close a reader with <see cref="ReaderId"/> in a <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class CloseItemReaderRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net builds the request through this constructor when it deserializes, so it
		/// must not be removed.
		/// </summary>
		private CloseItemReaderRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="CloseItemReaderRequest"/> class.</summary>
		/// <param name="readerId">Specifies <see cref="ReaderId"/>.</param>
		public CloseItemReaderRequest (Guid readerId)
		{
			// The id should be one returned in an earlier OpenReaderReply.
			ReaderId	=	readerId;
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
