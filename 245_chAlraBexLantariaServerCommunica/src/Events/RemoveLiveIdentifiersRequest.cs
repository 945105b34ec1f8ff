/*
 * Request naming a live group by Guid (tag 1) and the event entity identifiers to drop from it
 * (tag 2). Its layout matches RemoveLiveConstraintsRequest; here too a null sequence is refused
 * while an empty one passes and is serialized as no field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class RemoveLiveIdentifiersRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		[ProtoMember(2)]
		public IEnumerable<ILantariaEventEntityIdentifier> Identifiers { get; private set; }

		private RemoveLiveIdentifiersRequest() { }

		public RemoveLiveIdentifiersRequest(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
		{
			this.GroupId = groupId;
			this.Identifiers = identifiers ?? throw new ArgumentNullException(nameof(identifiers));
		}

	}
}
