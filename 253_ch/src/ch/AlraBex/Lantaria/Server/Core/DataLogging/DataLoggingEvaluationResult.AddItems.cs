namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

    public partial class DataLoggingEvaluationResult
    {
        public void AddItems(IEnumerable<ILantariaDataItem> dataItems)
        {
            DataItemsToLog.AddRange(dataItems);
        }

        public void AddItems(IEnumerable<EventItemNotification> eventItemNotifications)
        {
            EventItemsToLog.AddRange(eventItemNotifications);
        }

        public void AddItems(IEnumerable<StateItemNotification> stateItemNotifications)
        {
            StateItemsToLog.AddRange(stateItemNotifications);
        }
    }
}
