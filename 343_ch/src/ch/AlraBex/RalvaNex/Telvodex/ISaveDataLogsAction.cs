using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions;

namespace ch.AlraBex.RalvaNex.Telvodex
{
    /// <summary>
    /// Saves a card's data logs directly, or builds the steps that save them.
    /// </summary>
    internal interface ISaveDataLogsAction
    {
        /// <summary>
        /// Extra text for the user about saving the logs.
        /// </summary>
        string AdditionalInformationMessage { get; }

        /// <summary>
        /// Save data logs.
        /// </summary>
        void SaveDataLogs(IActionCallback callback, IDataLogDeviceProperties deviceProperties);

        /// <summary>
        /// Create steps to save logs.
        /// </summary>
        ch.AlraBex.Lantaria.IStep[] GetSaveDataLogsSteps(IDataLogDeviceProperties properties);
    }
}
