using System;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo
{
    public static class GetDeviceInfo
    {
        private static readonly TimeSpan _commandTimeout = TimeSpan.FromSeconds(30);

        public static CompatibilityResult Execute(IXnpSocket tcpSocket, uint minCompatibleVersion, uint maxCompatibleVersion)
        {
            GetDeviceInfoResponseMessage response = tcpSocket.ExecuteRequest<GetDeviceInfoResponseMessage>(new GetDeviceInfoRequestMessage(), _commandTimeout);

            if (response.StatusId != DmsMessage.STATUSID_SUCCESS || response.DeviceInfo == null)
            {
                throw new XnpException(XnpErrorCode.UnexpectedAnswer, "Device information is not supported by the device");
            }

            uint commandSetVersion = response.DeviceInfo.CommandSetVersion;
            if (commandSetVersion > maxCompatibleVersion)
            {
                return CompatibilityResult.TooRecent;
            }
            if (commandSetVersion < minCompatibleVersion)
            {
                return CompatibilityResult.TooOld;
            }
            return CompatibilityResult.Compatible;
        }
    }
}
