/*
 * Reply wrapping the active configuration in a ConfigurationWrapper under tag 1; it has the same
 * shape as GetConfigurationReply and GetCurrentConfigurationReply.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetActiveConfigurationReply
	{
		[ProtoMember(1)]
		public ConfigurationWrapper Configuration { get; private set; }

		private GetActiveConfigurationReply() { }

		public GetActiveConfigurationReply(ConfigurationWrapper configuration)
		{
			this.Configuration = configuration;	
		}

	}
}
