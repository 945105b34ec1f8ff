/*
 * Reply pairing a live group Guid (tag 1) with the EventItemNotification values delivered for it
 * (tag 2); neither is validated, so the notification sequence may be null or empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class LiveEventsReply
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		[ProtoMember(2)]
		public IEnumerable<EventItemNotification> Notifications { get; private set; }

		private LiveEventsReply() { }

		public LiveEventsReply(Guid groupId, IEnumerable<EventItemNotification> notifications)
		{
			this.GroupId = groupId;
			this.Notifications = notifications;
		}

	}
}
