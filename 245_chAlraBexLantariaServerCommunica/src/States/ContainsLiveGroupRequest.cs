using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to check if a live state group with <see cref="GroupId"/> is contained in the current <b>LANTARIA Server</b>.</summary>
	[ProtoContract]
	public class ContainsLiveGroupRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must stay even though it is
		/// unused in code.
		/// </summary>
		private ContainsLiveGroupRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ContainsLiveGroupRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		public ContainsLiveGroupRequest (Guid groupId)
		{
			// If the field is missing on the wire, the id deserializes as Guid.Empty.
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
