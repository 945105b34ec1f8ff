using System;
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Client.UI
{
	public interface IDataManagementJobInformation
	{
		DataManagementJobTypeDefinition DataManagementJobType { get; }

		DataManagementJobStatusDefinition DataManagementJobStatus { get; }

		DateTime QueuedSince { get; }

		DateTime ExecutionStart { get; }

		DateTime ExecutionStop { get; }

		TimeSpan ExecutionDuration { get; }

		DateTime JobRangeFromDateTime { get; }

		DateTime JobRangeToDateTime { get; }

		string JobAdditionalInformations { get; }
	}
}
