using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    /// Identification information about an historic file for events.
    /// </summary>
    public interface IHdEventsFileInfo : System.IEquatable<IHdEventsFileInfo>
    {
        /// <summary>
        /// Type of events stored in the file.
        /// </summary>
        LantariaEventType EventType { get; }
        /// <summary>
        /// Configuration revision the events in this file belong to. Files with the same event type
        /// but different revisions are different files.
        /// </summary>
        int ConfigurationRevision { get; }
    }
}
