/*
 * Request carrying under tag 1 the Guid of the live group to stop; it matches
 * StartLiveGroupRequest in layout.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class TryStopLiveGroupRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		private TryStopLiveGroupRequest() { }

		public TryStopLiveGroupRequest(Guid groupId)
		{
			this.GroupId = groupId;
		}

	}
}
