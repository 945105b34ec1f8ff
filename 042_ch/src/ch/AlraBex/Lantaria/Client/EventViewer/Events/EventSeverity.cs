/*
 * Severity levels for viewer events. Danger has the highest value, 10, and Unknown is 0.
 */
namespace ch.AlraBex.Lantaria.Client.EventViewer.Events;

public enum EventSeverity
{
    Unknown = 0,
    Danger = 10,
    Alert = 9,
    AlarmInformation = 8,
    Normal = 7,
    OutOfRange = 6,
    Error = 5,
    Warning = 4,
    Information = 3
}
