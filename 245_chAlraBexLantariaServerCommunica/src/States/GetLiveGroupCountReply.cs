using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about a live sate group count.</summary>
	[ProtoContract]
	public class GetLiveGroupCountReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes the reply through this constructor, so it must not be removed.
		/// </summary>
		private GetLiveGroupCountReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetLiveGroupCountReply"/> class.</summary>
		/// <param name="liveGroupCount">Specifies <see cref="LiveGroupCount"/>.</param>
		public GetLiveGroupCountReply (int liveGroupCount)
		{
			LiveGroupCount	=	liveGroupCount;
		}
		#endregion




		#region properties

		/// <summary>Gets the count of live state groups.</summary>
		[ProtoMember (1)]
		public int LiveGroupCount
		{
			// A count of zero is valid, and an absent field also deserializes to zero.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
