/*
 * Reply carrying a ConfigurationWrapper under tag 1; the constructor accepts null, and a null
 * wrapper is simply absent from the serialized message.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetConfigurationReply
	{
		[ProtoMember(1)]
		public ConfigurationWrapper Configuration { get; private set; }

		private GetConfigurationReply() { }

		public GetConfigurationReply(ConfigurationWrapper configuration)
		{
			this.Configuration = configuration;
		}

	}
}
