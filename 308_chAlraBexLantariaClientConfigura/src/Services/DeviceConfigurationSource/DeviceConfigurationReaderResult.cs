/*
 * Carries one localized text, set by the constructor and read-only outside the class.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource {
	public class DeviceConfigurationReaderResult {
		public string LocalizedText {
			get;
			private set;
		}

		public DeviceConfigurationReaderResult(string localizedText) {
			LocalizedText = localizedText;
		}
	}
}
