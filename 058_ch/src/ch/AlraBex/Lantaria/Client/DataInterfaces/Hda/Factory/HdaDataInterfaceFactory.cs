using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Factory
{
    internal class HdaDataInterfaceFactory : IDataInterfaceFactory, IDataInterfaceFileFactory
    {
        public DataInterfaceType Type => HdaDataInterfaceIdentifier.DataInterfaceType;

        public IDataInterface CreateDataInterface(XmlReader xmlReader)
        {
            return new HdaDataInterface(xmlReader);
        }

        public IDataInterface CreateDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            return new HdaDataInterface((HdaDataInterfaceIdentifier)dataInterfaceIdentifier);
        }

        public bool TryCreateDataInterface(string dataInterfaceFilePath, out IDataInterface dataInterface, out DataInterfaceProviderErrorInfos dataInterfaceProviderErrorInfos)
        {
            try
            {
                var hdaDataInterface = new HdaDataInterface(new HdaDataInterfaceIdentifier(dataInterfaceFilePath));
                hdaDataInterface.Connect();
                hdaDataInterface.Disconnect();
                dataInterface = hdaDataInterface;
                dataInterfaceProviderErrorInfos = null;
                return true;
            }
            catch (Exception exception)
            {
                dataInterface = null;
                dataInterfaceProviderErrorInfos = new DataInterfaceProviderErrorInfos(exception);
                return false;
            }
        }

        public void Dispose()
        {
        }
    }
}
