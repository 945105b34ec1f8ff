/*
 * Reply wrapping the current configuration in a ConfigurationWrapper under tag 1; it is shaped
 * like the active-configuration reply, and the value is not checked for null.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetCurrentConfigurationReply
	{
		[ProtoMember(1)]
		public ConfigurationWrapper Configuration { get; private set; }

		private GetCurrentConfigurationReply() { }

		public GetCurrentConfigurationReply(ConfigurationWrapper configuration)
		{
			this.Configuration = configuration;	
		}

	}
}
