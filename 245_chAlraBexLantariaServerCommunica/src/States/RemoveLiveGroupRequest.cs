using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to remove a live group with <see cref="GroupId"/> from the current <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class RemoveLiveGroupRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the request, so it must remain.
		/// </summary>
		private RemoveLiveGroupRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="RemoveLiveGroupRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		public RemoveLiveGroupRequest (Guid groupId)
		{
			// No check is made here, so any id, including Guid.Empty, is passed on to the server.
			GroupId	=	groupId;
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
		#endregion


		#region methods

		#endregion
	}
}
