using ProtoBuf;

namespace ch.AlraBex.Lantaria.HostService.Services.Licensing
{
    /// <summary>
    /// Represents a license state change notification.
    /// </summary>
    [ProtoContract]
    public class LicenseStateChangeNotification
    {
        public LicenseStateChangeNotification()
        {
        }
    }
}
