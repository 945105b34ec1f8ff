/*
 * Static helpers that prepare Mpc4g2 configuration data for the device. They draw a nonzero random
 * configuration id and compute CRC checksums over three things: the full device configuration
 * text, the ProtectionFunction fragment, and the Netting section of the CymeDor configuration.
 * They also number logical-function gates by their position on the device and turn an update
 * period into the device's rate name. The only state the methods share is the static Random, and
 * no method needs another to be called first.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.LogicalFunctions.Gates;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
   public static class Mpc4g2SerializationHelper
   {
      /// <summary>
      /// Shared by every call of GenerateRandomConfigId; it is the only mutable state in the class.
      /// </summary>
      private static readonly Random _random = new Random();

      private const string PROTECTION_FUNCTION_NAME = "ProtectionFunction";

      /// <summary>
      /// Serves as both the count of zero bytes used as padding and the exact length of the string
      /// that GetCymeDorConfigurationInformation produces.
      /// </summary>
      public const Int32 CYMEDOR_CONFIGURATION_HASH_SIZE = 256;

      public static Int32 GenerateRandomConfigId()
      {
         // The device cannot handle '0' as a configuration id, thus it is not permitted.
         Int32 retVal;
         do
         {
            // Random.Next yields values from 0 up to Int32.MaxValue - 1, so once 0 is rejected the
            // id lies between 1 and 2147483646.
            retVal = _random.Next();
         } while (retVal == 0);

         return retVal;
      }

      public static XDocument ExtractCymeDorConfiguration(this XDocument document)
      {
         var root = document.Root;

         if (root == null)
         {
            return null;
         }

         // RemoveNamespace changes the elements of the caller's document in place, so the passed
         // document also loses its default namespace, not only the returned one.
         RemoveNamespace(root);

         return new XDocument(root);
      }

      public static void GetDeviceConfigurationInformation(String deviceConfiguration,
         out UInt32 deviceConfigurationCrc)
      {
         var configurationAsByteArray = XnpMessage.GetBytesFromString(deviceConfiguration, false);

         using (var crc32 = new Crc32())
         {
            // Only the first four bytes of the hash are read, in the machine's byte order, to form
            // the UInt32.
            deviceConfigurationCrc = BitConverter.ToUInt32(crc32.ComputeHash(configurationAsByteArray), 0);
         }
      }

      public static void GetCymeDorConfigurationInformation(String cymeDorConfiguration,
         out String cymeDorConfigurationHash)
      {
         var hashArray = BuildCymeDorConfigurationHash(cymeDorConfiguration);
         // The padding is CYMEDOR_CONFIGURATION_HASH_SIZE zero bytes turned into a string, so
         // the result always reaches the fixed length.
         var emptyHash = XnpMessage.GetStringFromBytes(Enumerable.Repeat((Byte)0, CYMEDOR_CONFIGURATION_HASH_SIZE)
            .ToArray(), true);
         var hashValue = BitConverter.ToUInt32(hashArray, 0);
         // The decimal CRC is padded and cut to exactly CYMEDOR_CONFIGURATION_HASH_SIZE
         // characters, so a hash value of 42 becomes "42" followed by padding.
         cymeDorConfigurationHash = $"{hashValue}{emptyHash}".Substring(0, CYMEDOR_CONFIGURATION_HASH_SIZE);
      }

      public static void GetConfigurationInformation(String configuration, out Byte[] protectionFunctionCrc)
      {
         // This ordinal search finds the first opening tag, and the fragment runs from its '<'
         // through the end of the first closing tag.
         var protectionFunctionIndex =
            configuration.IndexOf("<" + PROTECTION_FUNCTION_NAME, StringComparison.Ordinal);
         var protectionFunctionStopTagName = "</" + PROTECTION_FUNCTION_NAME + ">";
         // Adding the closing tag's 21 characters moves the end past its '>'. With the opening tag
         // at 10 and the closing tag at 50, the substring starts at 10 and is 61 characters long.
         var protectionFunctionEndIndex = configuration.IndexOf(protectionFunctionStopTagName,
                                             StringComparison.Ordinal) +
                                          protectionFunctionStopTagName.Length;

         var protectionFunctionConfigurationAsByteArray =
            XnpMessage.GetBytesFromString(
               configuration.Substring(protectionFunctionIndex, protectionFunctionEndIndex - protectionFunctionIndex), false);

         using (var crc32 = new Crc32())
         {
            // Unlike the other checksum methods, this one hands back the raw hash bytes without
            // conversion.
            protectionFunctionCrc = crc32.ComputeHash(protectionFunctionConfigurationAsByteArray);
         }
      }

      public static Int32 GetFirstLevelLogicalFunctionId(Mpc4g2Device device,
         LogicalFunctionGate logicalFunctionGate)
      {
         // Gates are flattened in the order of the device's logical functions and then in list
         // order within each function, and one is added to what IndexOf returns, so an index of 2
         // gives id 3.
         return device.LogicalFunctions.SelectMany(sc => sc.Object.FirstLevelLogicalFunction).IndexOf(logicalFunctionGate) + 1;
      }

      public static Int32 GetSecondLevelLogicalFunctionId(Mpc4g2Device device,
         LogicalFunctionGate logicalFunctionGate)
      {
         // Uses the same numbering as the first-level id but over the second-level gate lists, so
         // the two levels are counted independently.
         return device.LogicalFunctions.SelectMany(sc => sc.Object.SecondLevelLogicalFunction).IndexOf(logicalFunctionGate) + 1;
      }

      public static LogicalFunctionGate GetLastLogicalFunctionGate(Mpc4g2LogicalFunction logicalFunction)
      {
         // Returns the ConnectedFrom of the first connector that leads into an output gate;
         // Enumerable.First throws InvalidOperationException if no connector does.
         return logicalFunction.Connectors.First(c => c.ConnectedTo is LogicalFunctionOutputGate).ConnectedFrom;
      }

      public static String ToDeviceUpdateRate(this TimeSpan updateRate)
      {
         // Only six exact periods are accepted; TimeSpan equality is exact, so 150 ms or 1001 ms
         // falls through to the exception.
         if (updateRate.Equals(TimeSpan.FromMilliseconds(100)))
         {
            return "Hz10";
         }

         if (updateRate.Equals(TimeSpan.FromMilliseconds(200)))
         {
            return "Hz5";
         }

         if (updateRate.Equals(TimeSpan.FromMilliseconds(500)))
         {
            return "Hz2";
         }

         if (updateRate.Equals(TimeSpan.FromMilliseconds(1000)))
         {
            return "Hz1";
         }

         if (updateRate.Equals(TimeSpan.FromMilliseconds(2000)))
         {
            return "hz0_5";
         }

         if (updateRate.Equals(TimeSpan.FromMilliseconds(5000)))
         {
            return "hz0_2";
         }

         throw new ArgumentOutOfRangeException("updateRate",
            "invalid update rate has been given!");
      }

      private static void RemoveNamespace(XElement source)
      {
         foreach (var el in source.DescendantsAndSelf())
         {
            // Only default namespace declarations match, because a prefixed declaration is named
            // in the xmlns namespace rather than plain 'xmlns'. Attribute names are left
            // untouched.
            el.Attributes().Where(a => a.IsNamespaceDeclaration && a.Name == "xmlns").Remove();
            // Dropping the namespace part lets lookups by plain names such as
            // 'CymeDorConfiguration' match these elements.
            el.Name = el.Name.LocalName;
         }
      }

      private static Byte[] BuildCymeDorConfigurationHash(String cymeDorConfiguration)
      {
         var doc = XDocument.Parse(cymeDorConfiguration);
         // Descendants and Attribute use plain names, so elements in a namespace are not found. If
         // there is no General section, or no Netting section inside it, First throws
         // InvalidOperationException.
         var generalSectionOfDocument = doc.Descendants("CymeDorConfiguration").First(e => e.Attribute("Name")?.Value == "General");

         var nettingSectionOfDocument =
            generalSectionOfDocument.Descendants("CymeDorConfiguration").First(e =>
               e.Attribute("DefinitionName")?.Value == "Netting");

         using (var crc32 = new Crc32())
         {
            // Only the Netting element's text, as produced by XElement.ToString, is hashed, so
            // changes elsewhere in the configuration leave the hash unchanged.
            return crc32.ComputeHash(XnpMessage.GetBytesFromString(nettingSectionOfDocument.ToString(), false));
         }
      }
   }
}
