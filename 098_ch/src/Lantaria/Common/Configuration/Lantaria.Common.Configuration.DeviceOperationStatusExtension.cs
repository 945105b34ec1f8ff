/*
 * Gives each device operation status the pack URI of its status icon image, so UI code can show a
 * status as an icon. Several statuses share one image: Unknown and NotSupported use the grey icon,
 * and six statuses use the white-orange icon. Disconnected has no icon. Any status not handled
 * throws instead of falling back to a default.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace Lantaria.Common.Configuration
{
    /// <summary>
    /// Maps each device operation status to a WPF pack URI for its status icon in the Lantaria.Wpf
    /// assembly.
    /// </summary>
    public static class DeviceOperationStatusExtension
    {
        /// <summary>
        /// Builds a new Uri on every call. ChangePending1 maps to the StatusChangeApplied image,
        /// not to an image named after it. Disconnected returns null, so callers must handle a
        /// missing icon. Any other value, such as an undefined integer cast to the enum, hits the
        /// discard arm and throws ArgumentOutOfRangeException.
        /// </summary>
        public static Uri GetStatusUri(this DeviceOperationStatus status) => status switch
        {
            DeviceOperationStatus.Unknown or DeviceOperationStatus.NotSupported => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconGrey.png"),
            DeviceOperationStatus.Warning => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconOrange.png"),
            DeviceOperationStatus.NotOperational => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconRed.png"),
            DeviceOperationStatus.FatalError => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusBatteryOff.png"),
            DeviceOperationStatus.Critical or DeviceOperationStatus.Informative or DeviceOperationStatus.UpdateRequired or DeviceOperationStatus.Flashing or
                DeviceOperationStatus.FactoryMode or DeviceOperationStatus.LimitedByOperationMode => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconWhiteOrange.png"),
            DeviceOperationStatus.Initializing => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconBlue.png"),
            DeviceOperationStatus.CommunicationLost => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconTransparent.png"),
            DeviceOperationStatus.Ok => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusIconGreen.png"),
            DeviceOperationStatus.ChangeRequest => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusChangeRequest.png"),
            DeviceOperationStatus.ChangePending2 => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusChangePending2.png"),
            DeviceOperationStatus.ChangePending1 => new Uri("pack://application:,,,/Lantaria.Wpf;component/Resources/Icons/StatusChangeApplied.png"),
            DeviceOperationStatus.Disconnected => null,
            _ => throw new ArgumentOutOfRangeException(nameof(status), status, null)
        };
    }
}
