/*
 * Single shared entry point for the server data interface type. It reports what that type supports
 * (live data, events and states, but not commands), the two XML element names under which such
 * interfaces are serialized, and the identifier type. Callers get the one instance through
 * Instance, and each Create call builds a new ServerDataInterfaceFactory.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Factory;

public class ServerDataInterfaceFactoryFactory : IDataInterfaceFactoryFactory
{
   private static ServerDataInterfaceFactoryFactory? _instance;

   /// <inheritdoc />
   public DataInterfaceType Type => ServerIdentifier.DataInterfaceType;

   /// <summary>
   /// Built on first access. The private constructor keeps other code from making more instances.
   /// </summary>
   public static ServerDataInterfaceFactoryFactory Instance =>
      _instance ??= new ServerDataInterfaceFactoryFactory();

   /// <inheritdoc />
   public bool IsLiveDataSupported => true;

   /// <inheritdoc />
   public bool IsEventsSupported => true;

   /// <inheritdoc />
   public bool IsCommandsSupported => false;

   /// <inheritdoc />
   public bool IsStatesSupported => true;

   /// <inheritdoc />
   public string[] DataInterfaceSerializationName => [XmlServerDataInterfaceConstants.DISCOVERED_DATA_INTERFACE_ELEMENT_NAME, XmlServerDataInterfaceConstants.SPECIFIED_DATA_INTERFACE_ELEMENT_NAME];

   /// <inheritdoc />
   public Type DataInterfaceIdentifierType => typeof( ServerIdentifier );


   /// <summary>
   /// Prevents a default instance of the <see cref="ServerDataInterfaceFactoryFactory"/> class from being created.
   /// </summary>
   private ServerDataInterfaceFactoryFactory()
   {
   }


   /// <summary>
   /// Returns the concrete type. The explicit interface version below returns the same object typed
   /// as IDataInterfaceFactory.
   /// </summary>
   public ServerDataInterfaceFactory Create()
   {
      return new ServerDataInterfaceFactory();
   }


   /// <inheritdoc />
   IDataInterfaceFactory IDataInterfaceFactoryFactory.Create()
   {
      return Create();
   }
}
