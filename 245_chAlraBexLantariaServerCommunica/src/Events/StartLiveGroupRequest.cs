/*
 * Request carrying under tag 1 the Guid of the live group to start, with no depth into the past.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class StartLiveGroupRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		private StartLiveGroupRequest() { }

		public StartLiveGroupRequest(Guid groupId)
		{
			this.GroupId = groupId;
		}

	}
}
