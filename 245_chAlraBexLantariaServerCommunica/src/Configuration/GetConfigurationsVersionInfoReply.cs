/*
 * Reply holding two configuration version infos: the active one under tag 1 and the current one
 * under tag 2. Either may be null since neither is checked. Both parameters have the same type, so
 * arguments given in swapped order still compile without warning.
 */
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetConfigurationsVersionInfoReply
	{
		[ProtoMember(1)]
		public LantariaConfigurationVersionInfo ActiveConfigurationVersionInfo { get; private set; }

		[ProtoMember(2)]
		public LantariaConfigurationVersionInfo CurrentConfigurationVersionInfo { get; private set; }

		private GetConfigurationsVersionInfoReply() { }

		public GetConfigurationsVersionInfoReply(LantariaConfigurationVersionInfo activeConfigurationVersionInfo, LantariaConfigurationVersionInfo currentConfigurationVersionInfo)
		{
			this.ActiveConfigurationVersionInfo = activeConfigurationVersionInfo;
			this.CurrentConfigurationVersionInfo = currentConfigurationVersionInfo;
		}	
	}
}
