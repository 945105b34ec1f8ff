using System.Collections.Generic;
using ch.AlraBex.Lantaria.Telvodex.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs
{
	internal interface ISaveDataLogsService
	{
		string AdditionalInformationMessage { get; }

		void SaveDataLogs(IActionCallback callback, ISaveDataLogActionProperties properties);

		IStep[] GetSaveDataLogsSteps(ISaveDataLogActionProperties properties);
	}

	internal interface ISaveDataLogActionProperties
	{
		TelvodexCardNetworkNode NetworkNode { get; }

		bool ConvertTimestampToLocalTime { get; }

		List<KeyValuePair<GetLogsRequestTelvodexMessage.LogFileId, string>> GetDataLogFilenames();
	}

	internal interface ISaveDataLogsProperties : ISaveDataLogActionProperties
	{
	}

	public interface ISaveDataLogsCallback : IActionCallback
	{
	}
}
