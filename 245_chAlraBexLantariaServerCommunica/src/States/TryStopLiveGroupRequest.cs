using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>
	/// Defines a request to try stop a live group with a defined identifier from the current <see cref="LantariaState"/> component.
	/// </summary>
	[ProtoContract]
	public class TryStopLiveGroupRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must not be removed.
		/// </summary>
		private TryStopLiveGroupRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="TryStopLiveGroupRequest"/> class.</summary>
		/// <param name="groupId">Specifies <see cref="GroupId"/>.</param>
		public TryStopLiveGroupRequest (Guid groupId)
		{
			// No check is made here, so an unknown group id is passed on to the server.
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
