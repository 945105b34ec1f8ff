/*
 * Request carrying a configuration to save together with an operation Guid and a client Guid. Here
 * the configuration takes tag 1 and the Guids follow at tags 2 and 3, so their tags differ from
 * the activate and revert requests.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class SaveCurrentConfigurationRequest
	{
		[ProtoMember(1)]
		public ConfigurationWrapper Configuration { get; private set; }

		[ProtoMember(2)]
		public Guid OperationId { get; private set; }

		[ProtoMember(3)]
		public Guid ClientIdentifier { get; private set; }

		private SaveCurrentConfigurationRequest() { }

		public SaveCurrentConfigurationRequest(ConfigurationWrapper configuration, Guid operationId, Guid clientIdentifier)
		{
			// Only the configuration is checked for null; the two Guids are value types and are
			// passed through as given.
			this.Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
			this.OperationId = operationId;
			this.ClientIdentifier = clientIdentifier;
		}
	}
}
