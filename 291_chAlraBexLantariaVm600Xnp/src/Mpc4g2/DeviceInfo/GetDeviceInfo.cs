/*
 * Reads device info over an XNP socket and grades how compatible the device is with the local
 * command set range and schema versions. The command set version must lie within the inclusive
 * min–max range and the protection schema version must match exactly. The monitoring schema
 * version only decides between Compatible and OnlyProtectionCompatible.
 */
using ch.AlraBex.Lantaria.Xnp;
using System;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo
{
	public static class GetDeviceInfo
	{
		/// <summary>
		/// These values are reported in place of a monitoring schema version: -2 means no
		/// monitoring firmware and -1 means it has not booted yet.
		/// </summary>
		private const int NO_MONITORING_FIRMWARE = -2;
		private const int MONITORING_NOT_BOOTED_YET = -1;

		public static CompatibilityResult CheckCompatibility(IXnpSocket tcpSocket, uint minCompatibleCommandSetVersion, uint maxCompatibleCommandSetVersion, int protectionConfigurationSchemaVersion, int monitoringConfigurationSchemaVersion)
		{
			var mpc4g2DeviceInfo = Execute(tcpSocket);

			// This check runs before any version comparison, so an unbooted monitoring part throws
			// even when the command set would be rejected anyway.
			if (mpc4g2DeviceInfo.MonitoringConfigurationSchemaVersion == MONITORING_NOT_BOOTED_YET)
			{
				throw new InvalidOperationException(Resources.CouldNotDetermineSchemaVersion);
			}

			// Check command compatibility of CommandSetVersion
			var compatibilityResult = CheckCommandSetVersion(minCompatibleCommandSetVersion, maxCompatibleCommandSetVersion, mpc4g2DeviceInfo);
			if (compatibilityResult != CompatibilityResult.Compatible)
			{
				return compatibilityResult;
			}

			//Schema version, protection module must be compatible
			compatibilityResult = CheckSchemaVersion(protectionConfigurationSchemaVersion, mpc4g2DeviceInfo.ProtectionConfigurationSchemaVersion);
			if (compatibilityResult != CompatibilityResult.Compatible)
			{
				return compatibilityResult;
			}

			//Schema version, monitoring module may be compatible
			if (mpc4g2DeviceInfo.MonitoringConfigurationSchemaVersion == NO_MONITORING_FIRMWARE)
			{
				return CompatibilityResult.OnlyProtectionCompatible;
			}

			//if the schema version of the device differs from the local
			compatibilityResult = CheckSchemaVersion(monitoringConfigurationSchemaVersion, mpc4g2DeviceInfo.MonitoringConfigurationSchemaVersion);
			// A monitoring mismatch in either direction becomes OnlyProtectionCompatible instead
			// of TooOld or TooRecent; for example, local 3 against device 4 gives
			// OnlyProtectionCompatible.
			if (compatibilityResult != CompatibilityResult.Compatible)
			{
				return CompatibilityResult.OnlyProtectionCompatible;
			}

			return compatibilityResult;
		}

		private static Mpc4g2DeviceInfo Execute(IXnpSocket tcpSocket)
		{
			var getDeviceInfoResponseMessage = tcpSocket.ExecuteRequest<GetDeviceInfoResponseMessage>(new GetDeviceInfoRequestMessage());
			if (getDeviceInfoResponseMessage.StatusId == (ushort)XnpStatusId.Success)
			{
				return getDeviceInfoResponseMessage.DeviceInfo;
			}
			throw new XnpException(XnpErrorCode.InvalidArgument, Resources.CouldntGetDeviceInfo);
		}

		private static CompatibilityResult CheckCommandSetVersion(uint minCompatibleCommandSetVersion, uint maxCompatibleCommandSetVersion, Mpc4g2DeviceInfo deviceInfo)
		{
			var commandSetVersion = deviceInfo.CommandSetVersion;
			// The bounds are inclusive: with min 2 and max 5, version 5 is Compatible, 6 is
			// TooRecent and 1 is TooOld.
			if (commandSetVersion > maxCompatibleCommandSetVersion)
			{
				return CompatibilityResult.TooRecent;
			}
			if (commandSetVersion < minCompatibleCommandSetVersion)
			{
				return CompatibilityResult.TooOld;
			}
			return CompatibilityResult.Compatible;
		}

		private static CompatibilityResult CheckSchemaVersion<T>(T localVersion, T deviceVersion) where T : IComparable
		{
			// The result gives the device's version relative to the local one: device 4 against
			// local 3 is TooRecent.
			var versionRelation = deviceVersion.CompareTo(localVersion);
			if (versionRelation > 0)
			{
				return CompatibilityResult.TooRecent;
			}
			if (versionRelation < 0)
			{
				return CompatibilityResult.TooOld;
			}
			return CompatibilityResult.Compatible;
		}
	}
}
