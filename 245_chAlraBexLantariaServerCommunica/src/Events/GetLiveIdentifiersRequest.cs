/*
 * Request naming a live group by its Guid under tag 1, whose identifiers are asked for.
 */
using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class GetLiveIdentifiersRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		private GetLiveIdentifiersRequest() { }

		public GetLiveIdentifiersRequest(Guid groupId) 
		{
			this.GroupId = groupId;
		}

	}
}
