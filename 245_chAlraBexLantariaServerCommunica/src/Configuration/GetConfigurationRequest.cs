/*
 * Request carrying an integer revision number under tag 1; the constructor places no bounds on the
 * value.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetConfigurationRequest
	{
		[ProtoMember(1)]
		public int Revision { get; private set; }

		private GetConfigurationRequest() { }

		public GetConfigurationRequest(int revision)
		{
			this.Revision = revision;
		}

	}
}
