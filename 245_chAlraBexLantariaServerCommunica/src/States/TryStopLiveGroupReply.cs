using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about the success of stopping a live group.</summary>
	[ProtoContract]
	public class TryStopLiveGroupReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the reply, so it must remain.
		/// </summary>
		private TryStopLiveGroupReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="TryStopLiveGroupReply"/> class.</summary>
		/// <param name="groupStopped">Specifies <see cref="GroupStopped"/>.</param>
		public TryStopLiveGroupReply (bool groupStopped)
		{
			GroupStopped	=	groupStopped;
		}
		#endregion



		#region properties

		/// <summary>Gets if the <b>LANTARIA Server</b> was able to stop the live group.</summary>
		[ProtoMember (1)]
		public bool GroupStopped
		{
			// False means the server did not stop the group; an absent field also reads as false.
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
