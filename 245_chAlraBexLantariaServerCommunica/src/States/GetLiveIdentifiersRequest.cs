using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request that gets the live identifiers of a group with <see cref="GroupId"/>.</summary>
	[ProtoContract]
	public class GetLiveIdentifiersRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net needs this constructor to deserialize the request, so it must remain.
		/// </summary>
		private GetLiveIdentifiersRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="GetLiveIdentifiersRequest"/> class.</summary>
		/// <param name="groupId">Specifies <see cref="GroupId"/>.</param>
		public GetLiveIdentifiersRequest (Guid groupId)
		{
			// No check is made here, so an unknown or empty group id is passed on to the server.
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
