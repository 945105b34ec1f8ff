/*
 * Request carrying under tag 1 the Guid of the live group to remove; any Guid value is accepted
 * unchecked.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class RemoveLiveGroupRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		private RemoveLiveGroupRequest() { }

		public RemoveLiveGroupRequest(Guid groupId)
		{
			this.GroupId = groupId;
		}

	}
}
