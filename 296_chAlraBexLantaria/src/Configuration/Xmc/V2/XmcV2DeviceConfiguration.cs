using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.V2
{
  public static class XmcV2DeviceConfiguration
  {
    public const string XMC_V2_DEVICE_CONFIGURATION_SCHEMA_FULL_NAME = "ch.AlraBex.Lantaria.Configuration.Xmc.V2.XmcDeviceConfiguration.xsd";

    private static readonly object m_validatorLock = new object();

    private static LantariaXmlSchemaValidator m_xmlValidator;

    public static void RegisterVm600DeviceReaderWriter()
    {
      Vm600DeviceConfiguration.RegisterDeviceReaderWriter(typeof(XmcCard), WriteForDevice, TryReadFromDevice);
    }

    public static void WriteForDevice(XmcCard card, Stream stream, bool writeReadback)
    {
      if (card == null)
      {
        throw new ArgumentNullException(nameof(card));
      }
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }
      var filters = new List<IPersistanceFilter>
      {
        new GenericPersistanceFilter<Vm600RackCompatibleCard>((c, n) => n == "Locations"),
        new GenericPersistanceFilter<Vm600Rack>((c, n) => n == "RackType")
      };
      var rack = card.Rack;
      var toWrite = new DeviceConfigurationContainer
      {
        Card = card,
        RackInfo = (!writeReadback || rack == null) ? null : new DeviceRackInfo
        {
          Name = rack.Name,
          UserId = rack.UserId,
          PhysicalLocation = rack.PhysicalLocation,
          RackType = rack.RackType,
          Description = rack.Description
        }
      };
      ConfigurationPersistanceManager.Instance.Save(stream, toWrite, true, null, new PersistanceFilterSet(filters));
    }

    public static bool Validate(XmlReader fileReader, out ValidationEventArgs[] validationResults)
    {
      lock (m_validatorLock)
      {
        if (m_xmlValidator == null)
        {
          m_xmlValidator = new LantariaXmlSchemaValidator(Assembly.GetExecutingAssembly(), XMC_V2_DEVICE_CONFIGURATION_SCHEMA_FULL_NAME);
        }
        var result = m_xmlValidator.Validate(fileReader);
        validationResults = m_xmlValidator.ValidationResults;
        return result;
      }
    }

    private static byte[] WriteForDevice(Vm600RackCompatibleCard card, bool allowDirectConnection)
    {
      using (var stream = new MemoryStream())
      {
        WriteForDevice((XmcCard)card, stream, true);
        return stream.ToArray();
      }
    }

    private static bool TryReadFromDevice(byte[] configuration, out Tuple<Vm600RackCompatibleCard, DeviceRackInfo> cardAndRack)
    {
      cardAndRack = null;
      if (configuration == null || configuration.Length == 0)
      {
        return false;
      }
      try
      {
        XDocument document;
        using (var stream = new MemoryStream(configuration))
        {
          document = XDocument.Load(stream);
        }
        var container = ConfigurationPersistanceManager.Instance.Load<DeviceConfigurationContainer>(document, out bool success, out _, true, true);
        if (!success || container?.Card == null)
        {
          return false;
        }
        cardAndRack = Tuple.Create((Vm600RackCompatibleCard)container.Card, container.RackInfo);
        return true;
      }
      catch (XmlException)
      {
        return false;
      }
    }
  }
}
