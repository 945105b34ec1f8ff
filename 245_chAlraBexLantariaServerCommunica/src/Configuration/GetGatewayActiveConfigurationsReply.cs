/*
 * Reply carrying a sequence of ConfigurationContainerWrapper values under tag 1; the sequence is
 * stored as given, and an empty sequence serializes to no field, so the receiver may see null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetGatewayActiveConfigurationsReply
	{
		[ProtoMember(1)]
		public IEnumerable<ConfigurationContainerWrapper> ConfigurationContainers { get; private set; }

		private GetGatewayActiveConfigurationsReply() { }

		public GetGatewayActiveConfigurationsReply(IEnumerable<ConfigurationContainerWrapper> configurationContainers)
		{
			this.ConfigurationContainers = configurationContainers;	
		}
	}
}
