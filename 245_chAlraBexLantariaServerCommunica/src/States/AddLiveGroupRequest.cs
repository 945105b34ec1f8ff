using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to add a live group with <see cref="GroupId"/> to the current <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class AddLiveGroupRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net calls this parameterless constructor when it deserializes the message, so
		/// it must stay even though nothing else calls it.
		/// </summary>
		private AddLiveGroupRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="AddLiveGroupRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		public AddLiveGroupRequest (Guid groupId)
		{
			// No check is made here, so Guid.Empty is accepted as a group id.
			GroupId	=	groupId;
		}
		#endregion


		#region properties

		/// <summary>Gets the id of the live group.</summary>
		[ProtoMember (1)]
		public Guid GroupId
		{
			get;
			// The private setter lets protobuf-net fill the property on deserialization while
			// callers cannot change it.
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
