/*
 * Request naming a live group by Guid (tag 1) and the filter constraints to remove from it (tag
 * 2). The constructor rejects a null constraint sequence but accepts an empty one, which
 * protobuf-net writes as no field at all.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events
{
	[ProtoContract]
	public class RemoveLiveConstraintsRequest
	{
		[ProtoMember(1)]
		public Guid GroupId { get; private set; }

		[ProtoMember(2)]
		public IEnumerable<BaseFilterConstraint> Constraints { get; private set; }

		private RemoveLiveConstraintsRequest() { }

		public RemoveLiveConstraintsRequest(Guid groupId, IEnumerable<BaseFilterConstraint> constraints)
		{
			this.GroupId = groupId;
			this.Constraints = constraints ?? throw new ArgumentNullException(nameof(constraints));
		}

	}
}
