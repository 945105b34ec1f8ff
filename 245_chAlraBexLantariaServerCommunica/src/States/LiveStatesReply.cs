using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ProtoBuf;


namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.States
{
	/// <summary>Represents a reply about the live state of the items of a live group.</summary>
	[ProtoContract]
	public class LiveStatesReply
	{
		#region events

		#endregion


		#region constructors

		/// <summary>
		/// protobuf-net deserializes through this constructor, so it must not be removed.
		/// </summary>
		private LiveStatesReply ()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="LiveStatesReply"/> class.</summary>
		/// <param name="groupId">Specifies <see cref="GroupId"/>.</param>
		/// <param name="notifications">Specifies <see cref="Notifications"/>.</param>
		public LiveStatesReply (
			Guid groupId, 
			IEnumerable<StateItemNotification> notifications)
		{
			// The group id tells the receiver which live group these notifications belong to.
			GroupId			=	groupId;
			// The notifications are not checked for null and are stored as given without copying.
			Notifications	=	notifications;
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

		/// <summary>Gets the state of the items of a group.</summary>
		[ProtoMember (2)]
		public IEnumerable<StateItemNotification> Notifications
		{
			get;
			private set;
		}
		#endregion


		#region methods

		#endregion
	}
}
