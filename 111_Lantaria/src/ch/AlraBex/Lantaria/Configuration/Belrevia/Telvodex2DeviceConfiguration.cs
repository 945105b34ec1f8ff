using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
	/// <summary>
	/// Represents a BELREVIA configuration as used by multiple components.
	/// </summary>
	public class Telvodex2DeviceConfiguration
	{
		public const string SCHEMA_NAMESPACE = "ch.AlraBex.Lantaria.Configuration.Belrevia";

		public const string CYMEDOR_FILENAME = "CymeDor.xml";
		public const string CARD_ACQUISITION_SERVER_FILENAME = "xmcsrv.cfg";
		public const string MANAGED_CARD_FILENAME_PATTERN = "xmc{0}.xml";

		public string CymeDor { get; }

		public string FieldbusServer { get; }
		public string CardAcquisitionServer { get; }

		/// <summary>
		/// The cards that are managed by this BELREVIA
		/// </summary>
		public IDictionary<int, byte[]> ManagedCards { get; set; }

		/// <summary>
		/// Creates a new BELREVIA configuration.
		/// </summary>
		public Telvodex2DeviceConfiguration(string cymeDor, string fieldbusServer, string cardAcquisitionServer)
		{
			this.CymeDor = cymeDor;
			this.FieldbusServer = fieldbusServer;
			this.CardAcquisitionServer = cardAcquisitionServer;
		}

		/// <summary>
		/// Returns the cards that are managed by this BELREVIA, according to the
		/// card acquisition configuration for this BELREVIA.
		/// </summary>
		/// <returns></returns>
		public IDictionary<int, IPAddress> GetManagedCardInfoFromCardAcquisitionServer()
		{
			var internalConfiguration = new Dictionary<int, IPAddress>();

			if (!string.IsNullOrEmpty(this.CardAcquisitionServer))
			{
				var configurationBlocks = new List<List<string>>();
				List<string> configurationBlock = null;

				// Read the XMC blocks from the TELVODEX's card acquisition configuration
				using (var reader = new StringReader(this.CardAcquisitionServer))
				{
					string currentLine;
					while ((currentLine = reader.ReadLine()) != null)
					{
						currentLine = currentLine.Trim();

						if (currentLine.TrimStart('[').StartsWith("XMC"))
						{
							configurationBlock = new List<string>();
							configurationBlocks.Add(configurationBlock);
							continue;
						}

						if (configurationBlock != null && !string.IsNullOrEmpty(currentLine))
						{
							configurationBlock.Add(currentLine);
						}
					}
				}

				// Get the managed cards
				foreach (var currentConfigurationBlock in configurationBlocks)
				{
					int? cardSlot = null;
					IPAddress cardIpAddress = null;

					foreach (var currentConfigurationLine in currentConfigurationBlock)
					{
						var result = Regex.Match(currentConfigurationLine, "(SCONF|IP_Addr)=\"*(?<ip>[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3})");
						if (result.Success)
						{
							IPAddress.TryParse(result.Groups["ip"].Value, out cardIpAddress);
							continue;
						}

						result = Regex.Match(currentConfigurationLine, "CardNum *= *(?<cardNum>[0-5])");
						if (result.Success)
						{
							int value;
							if (int.TryParse(result.Groups["cardNum"].Value, out value))
							{
								cardSlot = value;
							}
						}
					}

					if (cardSlot.HasValue && cardIpAddress != null)
					{
						internalConfiguration.Add(cardSlot.Value, cardIpAddress);
					}
				}

			}

			return internalConfiguration;
		}

		/// <summary>
		/// Gets the hash code for this object.
		/// </summary>
		public override int GetHashCode()
		{
			int result = 0;

			result ^= this.CymeDor == null ? 0 : this.CymeDor.GetHashCode();
			result ^= this.FieldbusServer == null ? 0 : this.FieldbusServer.GetHashCode();
			result ^= this.CardAcquisitionServer == null ? 0 : this.CardAcquisitionServer.GetHashCode();
			result = this.ManagedCards.Keys.Aggregate(result, (a, b) => a ^ b);

			return result;
		}

		public static Telvodex2DeviceConfiguration WriteForDevice(Telvodex2Card card) => new Telvodex2DeviceConfiguration(
			WriteCymeDorForDevice(card),
			card.Fieldbus,
			WriteCardAcquisitionServerForDevice(card))
		{
			ManagedCards = WriteManagedCardsForDevice(card)
		};


		public static Telvodex2Card ReadFromDevice(Telvodex2DeviceConfiguration configuration, out DeviceRackInfo rackInfo)
		{
			//Read the card...
			var telvodex2Card = ReadCymeDorFromDevice(configuration.CymeDor,out rackInfo);

			if (telvodex2Card != null)
			{
				//Now, read the network configuration
				telvodex2Card.Fieldbus = configuration.FieldbusServer;

				// Finally, get all the cards information.
				foreach (var card in ReadManagedCardFromDevice(configuration))
				{
					telvodex2Card.ManagedCards.Add(card);
				}
			}

			return telvodex2Card;
		}

		/// <summary>
		/// Writes the content of a CymeDor device for the device format
		/// </summary>
		private static string WriteCymeDorForDevice(Telvodex2Card card)
		{
			//Define the exclusion filters
			var filters = new List<IPersistanceFilter>
				{
					new GenericPersistanceFilter<Telvodex2Card>((c, n) => n == "Locations"),

					//No IP in the configuration...
					new GenericPersistanceFilter<Telvodex2Card>((c, n) => n == "IpAddress"),

					//No rack properties in the card
					new GenericPersistanceFilter<Vm600Rack>((c, n) => n == "RackType"),
				};

			//Procedure to write...
			var toWrite = new DeviceConfigurationContainer
			{
				Card = card,
				RackInfo = new DeviceRackInfo
				{
					Name = card.Rack.Name,
					UserId = card.Rack.UserId,
					PhysicalLocation = card.Rack.PhysicalLocation,
					RackType = card.Rack.RackType,
					Description = card.Rack.Description,
				}
			};

			using (var stream = new MemoryStream())
			{
				ConfigurationPersistanceManager.Instance.Save(stream, toWrite,
					true, null, new PersistanceFilterSet(filters));

				stream.Position = 0;

				using (var streamReader = new StreamReader(stream))
				{
					return streamReader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Reads the CymeDor from the device
		/// </summary>
		private static Telvodex2Card ReadCymeDorFromDevice(string configuration, out DeviceRackInfo rackInfo)
		{
			try
			{
				if (!string.IsNullOrEmpty(configuration))
				{
					var document = XDocument.Parse(configuration);

					bool success;
					DeviceConfigurationContainer RackAndCard = ConfigurationPersistanceManager.Instance.Load<DeviceConfigurationContainer>(document, out success, out _, true, true);

					rackInfo = RackAndCard.RackInfo;
					return RackAndCard.Card;
				}

				rackInfo = null;
				return null;
			}
			catch (System.Xml.XmlException)
			{
				rackInfo = null;
				return null;
			}
		}

		/// <summary>
		/// Writes the content of the card acquisition server configuration for CymeDor for the device format
		/// </summary>
		private static string WriteCardAcquisitionServerForDevice(Telvodex2Card card)
		{
			var result = new StringBuilder();

			/*	Example
			 * 
			[XMC]
			IP_Addr=192.168.1.1 
			CardNum=0
			
			[XMC]
			IP_Addr=192.168.1.2
			CardNum=1
			*/

			foreach (var managedCard in card.ManagedCards.Where(c => c.IsActive))
			{
				result.AppendLine("[XMC]");
				result.AppendLine($"IP_Addr=\"{managedCard.ManagementIpAddress}\"");
				result.AppendLine($"CardNum={managedCard.SlotNumber}");
				result.AppendLine();
			}

			return result.ToString();
		}

		/// <summary>
		/// Writes all cards contained in CymeDor
		/// </summary>
		private static IDictionary<int, byte[]> WriteManagedCardsForDevice(Telvodex2Card card)
		{
			var buffer = new Dictionary<int, byte[]>();

			foreach (var managedCard in card.ManagedCards.Where(c => c.IsActive))
			{
				buffer[managedCard.SlotNumber] = Vm600DeviceConfiguration.WriteForDevice((Vm600RackCompatibleCard) managedCard, card.AllowDirectConnectionToManagedCards);
			}

			return buffer;
		}

		/// <summary>
		/// Reads all cards contained in CymeDor
		/// </summary>
		private static IEnumerable<IVm600ManageableCard> ReadManagedCardFromDevice(Telvodex2DeviceConfiguration configuration)
		{
			var result = new List<IVm600ManageableCard>();

			//First read the card acquisition configuration
			var cardsInfo = configuration.GetManagedCardInfoFromCardAcquisitionServer();

			foreach (var entry in cardsInfo)
			{
				//Check of the configuration present for this card an didentify it correctly
				byte[] deviceConfiguration;
				if (configuration.ManagedCards.TryGetValue(entry.Key, out deviceConfiguration))
				{
					//Trye to read
					Tuple<Vm600RackCompatibleCard, DeviceRackInfo> cardAndRack;
					if (Vm600DeviceConfiguration.TryReadFromDevice(deviceConfiguration, out cardAndRack))
					{
						cardAndRack.Item1.SlotNumber = entry.Key;
						if (cardAndRack.Item1 is VM600EthernetCard ethernetCard)
						{
							ethernetCard.HostNameOrAddress = entry.Value.ToString();
						}

						result.Add((IVm600ManageableCard) cardAndRack.Item1);
					}
				}
			}

			return result;
		}
	}
}
