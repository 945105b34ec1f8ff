namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource {
	using System;

	/// <summary>
	/// event Args used to notify the gui about the status of reading the xnp file
	/// </summary>
	public class DeviceConfigurationReadEventArgs : EventArgs {
		public IDeviceInformation DeviceInformation {
			get;
			private set;
		}
		public ReadStatus Status {
			get;
			private set;
		}

		public DeviceConfigurationReadEventArgs(IDeviceInformation deviceInformation, ReadStatus status) {
			DeviceInformation = deviceInformation;
			Status = status;
		}
	}
}
