using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a request to gets asynchronously LANTARIA state items.</summary>
	[ProtoContract]
	public class GetStatesAsyncRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this constructor when it deserializes, and that path skips the null
		/// check on the filter.
		/// </summary>
		private GetStatesAsyncRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStatesAsyncRequest"/> class.</summary>
		/// <param name="filter">Specifies <see cref="Filter"/>.</param>
		/// <param name="requestId">Specifies <see cref="RequestId"/>.</param>
		public GetStatesAsyncRequest (StatesFilter filter, Guid requestId)
		{
			// A null filter is rejected before the request id is assigned.
			Filter		=	filter ?? throw new ArgumentNullException (global::StringTable.Get(5829));
			// The id ties the streamed GetStatesAsyncReply packets to this request and can be
			// passed to CancelRequest.
			RequestId	=	requestId;
		}
		#endregion


		#region properties

		/// <summary>Gets the filter to get the desired state items.</summary>
		[ProtoMember (1)]
		public StatesFilter Filter
		{
			get;
			private set;
		}

		/// <summary>Gets the id of the request.</summary>
		[ProtoMember (2)]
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
