namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

    /// <summary>
    /// Contains data relevant for data logging which is received by a data logger evaluator
    /// </summary>
    public partial class DataLoggingEvaluationResult
    {
        public ConcurrentHashSet<ILantariaDataItem> DataItemsToLog { get; } = new ConcurrentHashSet<ILantariaDataItem>();

        public ConcurrentHashSet<EventItemNotification> EventItemsToLog { get; } = new ConcurrentHashSet<EventItemNotification>();

        public ConcurrentHashSet<StateItemNotification> StateItemsToLog { get; } = new ConcurrentHashSet<StateItemNotification>();

        /// <summary>
        /// Set only when the consumed data carries the pre-logging flag; left null for ordinary
        /// data.
        /// </summary>
        public int? PreLoggingHandlerId { get; set; }
    }
}
