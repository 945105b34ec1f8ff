using System;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Defines a request to clear all identifiers of a LANTARIA state group <see cref="GroupId"/>.</summary>
	[ProtoContract]
	public class ClearLiveIdentifiersRequest
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must remain even though it has
		/// no callers.
		/// </summary>
		private ClearLiveIdentifiersRequest ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="ClearLiveIdentifiersRequest"/> class.</summary>
		/// <param name="groupId">Defines the live group with the id <see cref="GroupId"/>.</param>
		public ClearLiveIdentifiersRequest (Guid groupId)
		{
			// No check is made here, so Guid.Empty is passed on as the group id.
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
