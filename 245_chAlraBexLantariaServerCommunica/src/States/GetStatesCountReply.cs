using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about a state item count.</summary>
	[ProtoContract]
	public class GetStatesCountReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private GetStatesCountReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetStatesCountReply"/> class.</summary>
		/// <param name="count">Specifies <see cref="Count"/>.</param>
		public GetStatesCountReply (long count)
		{
			// The count is a long, so it can exceed the int range used for live group counts.
			Count		=	count;
		}
		#endregion



		#region properties

		/// <summary>Gets the count of state items.</summary>
		[ProtoMember (1)]
		public long Count
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
