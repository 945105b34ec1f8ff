/*
 * Prepares CymeDor configuration XML for the device. It cuts the CYMEDOR_CONFIG subtree out of a
 * document with its default namespaces stripped. It also derives a 256-character hash string from
 * a CRC of one nested configuration element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;

public static class XmxSerializationHelper
{
  public const int CYMEDOR_CONFIGURATION_HASH_SIZE = 256;

  /// <summary>
  /// Finds the first CYMEDOR_CONFIG element in any namespace and returns null when there is
  /// none. The element is renamed in place, so the source document is changed as well.
  /// </summary>
  public static XDocument ExtractCymeDorConfiguration(this XDocument document)
  {
    XElement cymeDorRootElement = document.Descendants().FirstOrDefault<XElement>(e => e.Name.LocalName == "CYMEDOR_CONFIG");
    if (cymeDorRootElement == null)
      return null;
    XmxSerializationHelper.RemoveNamespace(cymeDorRootElement);
    return new XDocument(new object[1]
    {
       cymeDorRootElement
    });
  }

  /// <summary>
  /// The first four bytes of the CRC are read as a uint and written in decimal. That text is
  /// followed by the string XnpMessage builds from 256 zero bytes, and the result is cut to 256
  /// characters. For example, a value of 1234 is followed by the first 252 padding characters.
  /// </summary>
  public static void GetCymeDorConfigurationHash(
    string cymeDorConfiguration,
    out string cymeDorConfigurationHash)
  {
    byte[] source = XmxSerializationHelper.BuildCymeDorConfigurationHash(cymeDorConfiguration);
    string stringFromBytes = XnpMessage.GetStringFromBytes(Enumerable.Repeat<byte>(0, CYMEDOR_CONFIGURATION_HASH_SIZE).ToArray<byte>(), true);
    uint uint32 = BitConverter.ToUInt32(source, 0);
    cymeDorConfigurationHash = $"{uint32}{stringFromBytes}".Substring(0, CYMEDOR_CONFIGURATION_HASH_SIZE);
  }

  private static void RemoveNamespace(XElement source)
  {
    foreach (XElement element in source.DescendantsAndSelf())
    {
      // Only default xmlns declarations are removed, and element names are reduced to their local
      // names; prefixed declarations and attribute namespaces stay.
      element.Attributes().Where<XAttribute>(a => a.IsNamespaceDeclaration && a.Name == (XName)"xmlns").Remove();
      element.Name = (XName) element.Name.LocalName;
    }
  }

  /// <summary>
  /// Takes the first CONFIGURATION_ELEMENT with FIRST_ATTRIBUTE equal to FIRST_VALUE, then the
  /// first CONFIGURATION_ELEMENT below it with SECOND_ATTRIBUTE equal to SECOND_VALUE. First throws
  /// InvalidOperationException if either is missing, and Parse throws on malformed XML.
  /// </summary>
  private static byte[] BuildCymeDorConfigurationHash(string cymeDorConfiguration)
  {
    XElement configurationElement = XDocument.Parse(cymeDorConfiguration)
      .Descendants((XName) "CONFIGURATION_ELEMENT")
      .First<XElement>(e => e.Attribute((XName)"FIRST_ATTRIBUTE")?.Value == "FIRST_VALUE")
      .Descendants((XName) "CONFIGURATION_ELEMENT")
      .First<XElement>(e => e.Attribute((XName)"SECOND_ATTRIBUTE")?.Value == "SECOND_VALUE");
    using (Crc32 crc32 = new Crc32())
      return crc32.ComputeHash(XnpMessage.GetBytesFromString(configurationElement.ToString(), false, new int?()));
  }
}
