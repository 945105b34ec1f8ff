using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about the success of opening a reader in a <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class OpenReaderReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must stay.
		/// </summary>
		private OpenReaderReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="OpenReaderReply"/> class.</summary>
		/// <param name="readerId">Specifies <see cref="ReaderId"/>.</param>
		public OpenReaderReply (Guid readerId)
		{
			// Later TryReadStateItemRequest and CloseItemReaderRequest messages must carry this
			// same id.
			ReaderId		=	readerId;
		}
		#endregion



		#region properties

		/// <summary>Gets the id of the opened reader.</summary>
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
