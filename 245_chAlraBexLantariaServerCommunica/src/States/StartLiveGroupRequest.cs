using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to start a live group with <see cref="GroupId"/> in the current <see cref="LantariaState"/> component.</summary>
	[ProtoContract]
	public class StartLiveGroupRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the request, so it must not be
		/// removed.
		/// </summary>
		private StartLiveGroupRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="StartLiveGroupRequest"/> class.</summary>
		/// <param name="groupId">Specifies <see cref="GroupId"/>.</param>
		/// <param name="notifyCurrentStates">Specifies <see cref="NotifyCurrentStates"/>.</param>
		public StartLiveGroupRequest (Guid groupId, bool notifyCurrentStates)
		{
			// The group id should refer to a group added earlier with AddLiveGroupRequest.
			GroupId	=	groupId;
			// When this is true the server is asked to notify the current states, not only later
			// changes.
			NotifyCurrentStates	=
						notifyCurrentStates;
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

		/// <summary>Gets if the <b>LANTARIA Server</b> should notify the current live states.</summary>
		[ProtoMember (2)]
		public bool NotifyCurrentStates
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
