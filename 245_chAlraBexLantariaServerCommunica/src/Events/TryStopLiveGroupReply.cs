/*
 * Reply carrying one boolean under tag 1 that says whether the requested live group was stopped.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class TryStopLiveGroupReply
	{
		[ProtoMember(1)]
		public Boolean GroupStopped { get; private set; }

		private TryStopLiveGroupReply() { }

		public TryStopLiveGroupReply(bool groupStopped)
		{
			this.GroupStopped = groupStopped;
		}

	}
}
