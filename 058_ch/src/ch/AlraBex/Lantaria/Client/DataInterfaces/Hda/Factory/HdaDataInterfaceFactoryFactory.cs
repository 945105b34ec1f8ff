using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Factory
{
    internal class HdaDataInterfaceFactoryFactory : IDataInterfaceFileFactoryFactory
    {
        public static readonly HdaDataInterfaceFactoryFactory Instance = new HdaDataInterfaceFactoryFactory();

        public DataInterfaceType Type => HdaDataInterfaceIdentifier.DataInterfaceType;

        public bool IsLiveDataSupported => HdaDataInterface.IS_LIVE_DATA_SUPPORTED;

        public bool IsEventsSupported => HdaDataInterface.IS_EVENTS_SUPPORTED;

        public bool IsCommandsSupported => HdaDataInterface.IS_COMMANDS_SUPPORTED;

        public bool IsStatesSupported => HdaDataInterface.IS_STATES_SUPPORTED;

        public string[] DataInterfaceSerializationName => new[] { HdaDataInterfaceIdentifier.XmlTag };

        public Type DataInterfaceIdentifierType => typeof(HdaDataInterfaceIdentifier);

        private HdaDataInterfaceFactoryFactory()
        {
        }

        public HdaDataInterfaceFactory Create()
        {
            return new HdaDataInterfaceFactory();
        }

        IDataInterfaceFileFactory IDataInterfaceFileFactoryFactory.Create()
        {
            return Create();
        }

        IDataInterfaceFactory IDataInterfaceFactoryFactory.Create()
        {
            return Create();
        }
    }
}
