using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   /// <summary>
   ///    Basic device information fetched from LANTARIA formatted drive data.
   /// </summary>
   public interface IDeviceInformation<out TDevice> where TDevice : IDevice
   {
      /// <summary>
      ///    Device name.
      /// </summary>
      string Name { get; }

      /// <summary>
      ///    The device configuration XML.
      /// </summary>
      string DeviceConfiguration { get; }

      /// <summary>
      ///    The configuration source. If this instance IsValid is true otherwise false.
      /// </summary>
      object Source { get; }

      /// <summary>
      ///    If Source is a XDocument of a valid CymeDor configuration the value shall be non-null otherwise null.
      /// </summary>
      XDocument CymeDorDeviceConfiguration { get; }

      /// <summary>
      /// Device read from the configuration data, typed by the covariant TDevice.
      /// </summary>
      TDevice ReadDevice { get; }
   }
}
