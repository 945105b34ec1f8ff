/*
 * Reply carrying one boolean under tag 1 that answers a HasEventsRequest.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class HasEventsReply
	{
		[ProtoMember(1)]
		public Boolean HasEvents { get; private set; }

		private HasEventsReply() { }

		public HasEventsReply(bool hasEvents)
		{
			this.HasEvents = hasEvents;
		}

	}
}
