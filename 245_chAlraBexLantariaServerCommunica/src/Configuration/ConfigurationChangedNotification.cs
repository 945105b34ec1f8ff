/*
 * Notification pairing an operation Guid (tag 1) with the version info of the new configuration
 * (tag 2); the operation Guid has the same name and type as in the activate, revert and save
 * requests, and neither value is checked.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class ConfigurationChangedNotification
	{
		[ProtoMember(1)]
		public Guid OperationId { get; private set; }

		[ProtoMember(2)]
		public LantariaConfigurationVersionInfo NewConfiguration { get; private set; }

		private ConfigurationChangedNotification() { }

		public ConfigurationChangedNotification(Guid operationId, LantariaConfigurationVersionInfo newConfiguration)
		{
			this.OperationId = operationId;
			this.NewConfiguration = newConfiguration;
		}
	}
}
