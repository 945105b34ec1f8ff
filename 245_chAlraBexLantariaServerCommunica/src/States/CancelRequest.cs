using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a request to cancel <see cref="RequestId"/>.</summary>
	[ProtoContract]
	public class CancelRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the request, so it must not be
		/// removed.
		/// </summary>
		private CancelRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="CancelRequest"/> class.</summary>
		/// <param name="requestId">Specifies <see cref="RequestId"/>.</param>
		public CancelRequest (Guid requestId)
		{
			// Callers must pass the same id they used for the request they want to cancel.
			RequestId	=	requestId;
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
		#endregion


		#region methods

		#endregion
	}
}
