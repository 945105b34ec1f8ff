/*
 * Variant of the start request that adds a TimeSpan under tag 2 giving how far back the group
 * reaches; the constructor does not reject zero or negative spans.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class StartLiveGroupWithDepthInPastRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		[ProtoMember(2)]
		public TimeSpan DepthInPast { get; private set; }

		private StartLiveGroupWithDepthInPastRequest() { }

		public StartLiveGroupWithDepthInPastRequest(Guid groupId, TimeSpan depthInPast)
		{
			this.GroupId = groupId;
			this.DepthInPast = depthInPast;
		}
	}
}
