using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
   /// <summary>
   /// Register configuration interface
   /// </summary>
   public interface IFieldbusRegister : IConfigurationNode
   {
      /// <summary>
      /// Is owner of this Configuration Item.
      /// Note that this instance is only informational in case of Json reference.
      /// </summary>
      object ConfigurationItem { get; }

      /// <summary>
      /// Gets or sets the destination address.
      /// </summary>
      int DestinationAddress { get; set; }

      /// <summary>
      /// Gets the bits per address.
      /// </summary>
      byte BitsPerAddressLocation { get; }

      /// <summary>
      /// Gets or sets the byte order.
      /// </summary>
      ByteOrder ByteOrder { get; set; }

      /// <summary>
      /// Gets or sets the destination bit number.
      /// </summary>
      byte DestinationBitNumber { get; set; }

      /// <summary>
      /// Gets the data.
      /// </summary>
      DigitalDataType DataType { get; set; }
   }
}
