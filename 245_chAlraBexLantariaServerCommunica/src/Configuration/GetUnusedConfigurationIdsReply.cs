/*
 * Reply holding the new configuration ids as a Guid sequence under tag 1; the constructor stores
 * the sequence without checking its length or null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetUnusedConfigurationIdsReply
	{
		[ProtoMember(1)]
		public IEnumerable<Guid> NewConfigurationIds { get; private set; }

		private GetUnusedConfigurationIdsReply() { }

		public GetUnusedConfigurationIdsReply(IEnumerable<Guid> newConfigurationIds)
		{
			this.NewConfigurationIds = newConfigurationIds;	
		}

	}
}
