/*
 * Describes a Modbus device reached over a network, holding both a slave-side network interface
 * and a master-side network connection. Mode defaults to Master and decides which of the two
 * ToString reports. The persistence definition chains ModbusDevice's, adding the interface and
 * connection as persisted attributes. Both objects are exposed as child nodes and are cloned, not
 * shared, when a device is copied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
   public class NetworkModbusDevice : ModbusDevice, ITcpModbusDevice
   {
      #region MEMBERS

      public static readonly PersistedElementDefinition<NetworkModbusDevice> PersistanceDefinition;

      #endregion MEMBERS

      #region STATIC CONSTRUCTOR

      static NetworkModbusDevice()
      {
         // Persisted names "NetworkModbusInterface" and "NetworkModbusConnection" map to the
         // properties SlaveNetworkInterface and MasterNetworkConnection. The base definition
         // supplies the values inherited from ModbusDevice.
         PersistanceDefinition = new PersistedElementDefinition<NetworkModbusDevice>("NetworkModbusDevice",
            new IPropertyDefinition<NetworkModbusDevice>[]
            {
         #region PersistedProperties

         #region Attributes   

               new ObjectDefinition<NetworkModbusDevice, NetworkModbusInterface>(
               "NetworkModbusInterface",
               device => device.SlaveNetworkInterface,
               (device, networkInterface) => device.SlaveNetworkInterface = networkInterface,
               true),
               new ObjectDefinition<NetworkModbusDevice, NetworkModbusConnection>(
               "NetworkModbusConnection",
               device => device.MasterNetworkConnection,
               (device, networkConnection) => device.MasterNetworkConnection = networkConnection,
               true)

         #endregion Attributes

         #endregion PersistenceProperties
            },
            id => new NetworkModbusDevice(id),
            ModbusDevice.PersistanceDefinition,
            null);
      }

      #endregion STATIC CONSTRUCTOR

      #region PROTECTED PROPERTIES

      protected override ConfigurationNodeType NodeType
      {
         get { return ModbusConfigurationNodeTypeProvider.NetworkModbusDevice; }
      }

      public override Uri Image
      {
         // A new relative resource Uri is built on every read.
         get { return new Uri("/Lantaria.Images;component/Images/Devices/NetworkModbusSlave.png", UriKind.Relative); }
      }

      #endregion PROTECTED PROPERTIES

      #region FROMXMODBUSCONFIGURATIONDEVICE


      public override IElementDefinition ElementDefinition
      {
         get { return PersistanceDefinition; }
      }

      #endregion FROMXMODBUSCONFIGURATIONDEVICE

      #region PUBLIC PROPERTIES

      public NetworkModbusInterface SlaveNetworkInterface
      {
         get { return GetValue<NetworkModbusInterface>("NetworkModbusInterfaceProperty"); }
         set { SetValue(value, "NetworkModbusInterfaceProperty"); }
      }

      public NetworkModbusConnection MasterNetworkConnection
      {
         get { return GetValue<NetworkModbusConnection>("NetworkModbusConnectionProperty"); }
         set { SetValue(value, "NetworkModbusConnectionProperty"); }
      }

      #endregion PUBLIC PROPERTIES

      #region CONSTRUCTORS

      public NetworkModbusDevice()
      {
         Initialize();
      }

      public NetworkModbusDevice(Guid id) : base(id)
      {
         Initialize();
      }

      #endregion CONSTRUCTORS

      public override string ToString()
      {
         string addresses;
         // In master mode the text lists the remote hosts reached through the connection.
         // Otherwise it shows the slave interface's own address.
         if (Mode == ModbusDeviceMode.Master)
         {
            // Holds the primary and fallback entries in that order, so the primary host is printed
            // first.
            var primaryAndFallbackConnectionInfos = new List<NetworkModbusConnectionInfo>()
                                                      {
                                                         MasterNetworkConnection.PrimaryConnectionInfo
                                                         , MasterNetworkConnection.FallbackConnectionInfo
                                                      };

            // Inactive entries are skipped. If both are active with hosts A and B and UnitId is 3,
            // the result is "Name <A | B : 3>". If neither is active, nothing appears between "<"
            // and " :".
            addresses = string.Join(" | ",
                                    primaryAndFallbackConnectionInfos
                                       .Where(ci => ci.IsActive)
                                       .Select(ci => ci.HostNameOrAddress));

         }
         else
         {
            addresses = SlaveNetworkInterface.Address.ToString();
         }

         return $"{Name} <{addresses} : {UnitId}>";
      }

      #region PROTECTED METHODS

      /// <summary>
      /// Base children come first, followed by the interface and the connection, each added only
      /// when it is not null.
      /// </summary>
      protected override void GetChildren(List<IConfigurationNode> children)
      {
         base.GetChildren(children);
         if (SlaveNetworkInterface != null)
         {
            children.Add(SlaveNetworkInterface);
         }
         if (MasterNetworkConnection != null)
         {
            children.Add(MasterNetworkConnection);
         }
      }

      /// <summary>
      /// Mode is copied explicitly here. The interface and connection are cloned through
      /// cloneManager, so the copy gets its own instances rather than the source's.
      /// </summary>
      protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
      {
         base.CopyFrom(sourceNode, cloneManager);
         var source = sourceNode as NetworkModbusDevice;
         if (source != null)
         {
            Mode = source.Mode;
            SlaveNetworkInterface = cloneManager.GetClone(source.SlaveNetworkInterface);
            MasterNetworkConnection = cloneManager.GetClone(source.MasterNetworkConnection);
         }
      }

      #endregion PROTECTED METHODS

      #region PRIVATE METHODS

      /// <summary>
      /// Both the slave interface and the master connection are created whatever the mode, so
      /// switching Mode later finds both objects present.
      /// </summary>
      private void Initialize()
      {
         Mode = ModbusDeviceMode.Master;
         SlaveNetworkInterface = new NetworkModbusInterface();
         MasterNetworkConnection = new NetworkModbusConnection();
      }

      #endregion PRIVATE METHODS
   }
}
