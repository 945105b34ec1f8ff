/*
 * Lazily created singleton that reports the devices data interface as supporting live data,
 * events, commands and states, and names its XML element and identifier type. Each Create call
 * builds a new DevicesDataInterfaceFactory. That constructor reads application settings, so Create
 * throws when the setting is missing.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    public class DevicesDataInterfaceFactoryFactory : IDataInterfaceFactoryFactory
    {
        #region Singleton
        private static DevicesDataInterfaceFactoryFactory? _instance;
        public static DevicesDataInterfaceFactoryFactory Instance
        {
            get
            {
                // Created on first access to Instance. The private constructor leaves this as the
                // only way to get an instance.
                if (_instance == null)
                {
                    _instance = new DevicesDataInterfaceFactoryFactory();
                }
                return _instance;
            }
        }
        #endregion


        public bool IsLiveDataSupported => true;
        public bool IsEventsSupported => true;
        public bool IsCommandsSupported => true;
        public bool IsStatesSupported => true;
        /// <summary>
        /// A new array is built on every access, so callers cannot change a shared one.
        /// </summary>
        public string[] DataInterfaceSerializationName => new[] { DevicesSerializationConstants.DATA_INTERFACE_ELEMENT_NAME };
        public Type DataInterfaceIdentifierType => typeof(DevicesDataInterfaceIdentifier);
        public DataInterfaceType Type => DevicesDataInterfaceIdentifier.DataInterfaceType;

        private DevicesDataInterfaceFactoryFactory() { }

        public DevicesDataInterfaceFactory Create()
        {
            return new DevicesDataInterfaceFactory();
        }

        /// <summary>
        /// The explicit interface member forwards to the typed Create, so callers through the
        /// interface get the same kind of factory.
        /// </summary>
        IDataInterfaceFactory IDataInterfaceFactoryFactory.Create()
        {
            return Create();
        }
    }
}
