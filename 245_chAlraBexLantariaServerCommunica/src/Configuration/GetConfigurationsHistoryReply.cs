/*
 * Reply carrying a sequence of ConfigurationInformation entries under tag 1; the sequence is
 * stored as passed, and an empty one is written as no field, so it may arrive as null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetConfigurationsHistoryReply
	{
		[ProtoMember(1)]
		public IEnumerable<ConfigurationInformation> ConfigurationInformation { get; private set; }

		private GetConfigurationsHistoryReply() { }

		public GetConfigurationsHistoryReply(IEnumerable<ConfigurationInformation> configurationInformation)
		{
			this.ConfigurationInformation = configurationInformation;
		}

	}
}
