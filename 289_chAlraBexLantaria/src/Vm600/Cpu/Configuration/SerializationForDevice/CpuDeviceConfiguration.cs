using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Readback;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Configuration.SerializationForDevice
{
	public class CpuDeviceConfiguration
	{
		public const string CYMEDOR_CONFIGURATION_TYPE = "Configuration";

		public const string CYMEDOR_EXTENSION = ".vsc";

		public const string FIELDBUS_CONFIGURATION_TYPE = "FieldbusConfiguration";

		public const string ACQUISITION_CONFIGURATION_TYPE = "AcquisitionConfiguration";

		public const string SERVER_EXTENSION = ".vme";

		public const int DEVICE_SERIALIZATION_VERSION = 1;

		private const string ACQUISITION_ROOT = "CardAcquisitionServer";

		private const string ACQUISITION_CARD = "Card";

		private static CpuDeviceConfiguration _instance;

		public static CpuDeviceConfiguration Instance => _instance ?? (_instance = new CpuDeviceConfiguration(string.Empty, string.Empty, string.Empty));

		public string CardAcquisitionServer { get; }

		public string FieldbusServer { get; }

		public string CymeDor { get; }

		public CpuDeviceConfiguration(string cardAcquisitionServer, string fieldbusServer, string cymeDor)
		{
			CardAcquisitionServer = cardAcquisitionServer ?? string.Empty;
			FieldbusServer = fieldbusServer ?? string.Empty;
			CymeDor = cymeDor ?? string.Empty;
		}

		public CpuDeviceConfiguration WriteForDevice(CpuDevice device, DateTime activationDateTime, out DeviceConfigurationFilesInfo deviceConfigurationFilesInfo)
		{
			if (device == null)
			{
				throw new ArgumentNullException(nameof(device));
			}
			var configuration = new CpuDeviceConfiguration(WriteCardAcquisitionServer(device, activationDateTime), WriteFieldbusServer(device), WriteCymeDor(device, activationDateTime));
			deviceConfigurationFilesInfo = new DeviceConfigurationFilesInfo();
			deviceConfigurationFilesInfo.Configurations.Add(new ConfigurationFileInfo(CYMEDOR_CONFIGURATION_TYPE, CYMEDOR_EXTENSION, configuration.CymeDor));
			deviceConfigurationFilesInfo.Configurations.Add(new ConfigurationFileInfo(FIELDBUS_CONFIGURATION_TYPE, SERVER_EXTENSION, configuration.FieldbusServer));
			deviceConfigurationFilesInfo.Configurations.Add(new ConfigurationFileInfo(ACQUISITION_CONFIGURATION_TYPE, SERVER_EXTENSION, configuration.CardAcquisitionServer));
			return configuration;
		}

		public bool ValidateDeviceConfiguration(XDocument configuration, out IEnumerable<string> errorList)
		{
			var errors = new List<string>();
			errorList = errors;
			if (configuration?.Root == null)
			{
				errors.Add("The configuration is empty.");
				return false;
			}
			try
			{
				var readback = ConfigurationPersistanceManager.Instance.Load<Vm600DeviceReadbackConfiguration>(configuration, out _, out _, true, false);
				if (readback?.Device == null)
				{
					errors.Add("The configuration contains no device.");
				}
				else if (readback.Device is not CpuDevice)
				{
					errors.Add($"The configuration is not a CPU configuration ({readback.Device.GetType().Name}).");
				}
			}
			catch (Exception ex)
			{
				errors.Add(ex.Message);
			}
			return errors.Count == 0;
		}

		private static string WriteCymeDor(CpuDevice device, DateTime activationDateTime)
		{
			var builder = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
			{
				IEnumerable<string> serialNumbers = device.Rack?.Cards.ActiveElements.OfType<Vm600ConnectableCard>().Select(c => c.SerialNumber) ?? new[] { device.SerialNumber };
				var readback = new Vm600DeviceReadbackConfiguration(device.Rack, device, device.SlotNumber, serialNumbers, activationDateTime, DEVICE_SERIALIZATION_VERSION);
				ConfigurationPersistanceManager.Instance.Save(writer, readback, XNamespace.None);
			}
			return builder.ToString();
		}

		private static string WriteFieldbusServer(CpuDevice device)
		{
			CpuFieldbusConfiguration fieldbusConfiguration = device.FieldbusConfigurations?.ActiveElements.FirstOrDefault();
			return fieldbusConfiguration?.CurrentConfiguration ?? string.Empty;
		}

		private static string WriteCardAcquisitionServer(CpuDevice device, DateTime activationDateTime)
		{
			var root = new XElement(ACQUISITION_ROOT,
				new XAttribute("ActivationDateTime", activationDateTime.ToUniversalTime().ToString("o")),
				new XAttribute("SerialNumber", device.SerialNumber ?? string.Empty),
				new XAttribute("SlotNumber", device.SlotNumber));
			if (device.Rack != null)
			{
				root.Add(new XAttribute("RackId", device.Rack.Id));
				foreach (Vm600ConnectableCard card in device.Rack.Cards.ActiveElements.OfType<Vm600ConnectableCard>().Where(c => !ReferenceEquals(c, device)).OrderBy(c => c.SlotNumber))
				{
					root.Add(new XElement(ACQUISITION_CARD,
						new XAttribute("SlotNumber", card.SlotNumber),
						new XAttribute("DeviceType", card.DeviceType?.ToString() ?? string.Empty),
						new XAttribute("SerialNumber", card.SerialNumber ?? string.Empty)));
				}
			}
			return new XDocument(new XDeclaration("1.0", "utf-8", null), root).ToString();
		}
	}
}
