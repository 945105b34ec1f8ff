/*
 * Holds a device's name, source object and full configuration text that were read back, and pulls
 * the CYMEDOR_CONFIG part out of that text. TryExtractConfiguration parses the stored text and
 * hands it to ExtractCymeDorConfiguration. It stores the result in CymeDorDeviceConfiguration only
 * when an element is found. ReadDevice and RackInfo have internal setters and are not touched
 * here.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice.Readback;

public class XmxDeviceInformation : IDeviceInformation<XmxDevice>
{
  private static readonly Logger _logger = LoggerProvider.GetLogger(nameof (XmxDeviceInformation));

  public string Name { get; }

  public string DeviceConfiguration { get; }

  public object Source { get; }

  public XDocument CymeDorDeviceConfiguration { get; private set; }

  public XmxDevice ReadDevice { get; internal set; }

  public DeviceRackInfo RackInfo { get; internal set; }

  internal XmxDeviceInformation(object source, string name, string fullConfiguration)
  {
    this.Source = source;
    this.Name = name;
    this.DeviceConfiguration = fullConfiguration;
  }

  /// <summary>
  /// Returns false when the text has no root element or no CYMEDOR_CONFIG element. On false,
  /// CymeDorDeviceConfiguration keeps its previous value.
  /// </summary>
  internal bool TryExtractConfiguration()
  {
    try
    {
      // The configuration is already decoded text, so it is read directly and any encoding
      // declared in the XML header is ignored by the loader.
      using (TextReader input = new StringReader(this.DeviceConfiguration))
      {
        XDocument document = XDocument.Load(input);
        if (document.Root != null)
        {
          XDocument configuration;
          if ((configuration = document.ExtractCymeDorConfiguration()) != null)
          {
            this.CymeDorDeviceConfiguration = configuration;
            return true;
          }
        }
        return false;
      }
    }
    catch (Exception ex)
    {
      // Parse and extraction errors are logged with the device name and swallowed, so callers only
      // see false.
      XmxDeviceInformation._logger.Error(ex, "Configuration of {0} can not be extracted", new object[] { this.Name });
      return false;
    }
  }
}
