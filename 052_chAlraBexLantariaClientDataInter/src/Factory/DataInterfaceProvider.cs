/*
 * Static registry that builds a data interface from XML, an identifier or a file path by
 * delegating to registered factory-factories. Register appends to one shared list. Each Create
 * overload picks entries from that list, calls Create on the chosen entry to get a factory, and
 * lets that factory build the interface. The XML and identifier overloads use the first matching
 * registration and throw when none matches, while the file overload tries every file-capable
 * registration in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public static class DataInterfaceProvider
    {
        /// <summary>
        /// Registration order decides priority, because every lookup takes the first match;
        /// duplicate registrations are kept.
        /// </summary>
        private static readonly List<IDataInterfaceFactoryFactory> m_dataInterfacesFactoryFactories = new List<IDataInterfaceFactoryFactory>();

        public static void Register(IDataInterfaceFactoryFactory factory)
        {
            m_dataInterfacesFactoryFactories.Add(factory);
        }

        public static IDataInterface Create(XmlReader reader)
        {
            // Matches when the registration's DataInterfaceSerializationName contains the reader's
            // current local name, so the reader must already be positioned on the element that
            // names the interface.
            var dataInterfaceFactoryFactory = m_dataInterfacesFactoryFactories.FirstOrDefault(f => f.DataInterfaceSerializationName.Contains(reader.LocalName));
            if (dataInterfaceFactoryFactory == null)
            {
                throw new InvalidOperationException(ClientResources.MSG_DATAINTERFACE_NOT_FOUND);
            }

            return dataInterfaceFactoryFactory.Create().CreateDataInterface(reader);
        }

        public static IDataInterface Create(IDataInterfaceIdentifier dataInterfaceIdentifier)
        {
            // Matches by runtime type, so a registration whose identifier type is a base type or
            // interface also accepts derived identifiers.
            var dataInterfaceFactoryFactory = m_dataInterfacesFactoryFactories.FirstOrDefault(f => f.DataInterfaceIdentifierType.IsInstanceOfType(dataInterfaceIdentifier));
            if (dataInterfaceFactoryFactory == null)
            {
                throw new InvalidOperationException(ClientResources.MSG_DATAINTERFACE_NOT_FOUND);
            }

            return dataInterfaceFactoryFactory.Create().CreateDataInterface(dataInterfaceIdentifier);
        }

        public static IDataInterface Create(string dataInterfaceFilePath)
        {
            // ToList fixes the set of file-capable registrations, but the select stays lazy, so
            // each factory is created only when the loop reaches it and none after the first
            // success.
            var tmp = from fileFactoryFactory in
                          m_dataInterfacesFactoryFactories.OfType<IDataInterfaceFileFactoryFactory>().ToList()
                      select fileFactoryFactory.Create();

            // Only the error info from the last factory tried survives, because each attempt
            // overwrites it.
            DataInterfaceProviderErrorInfos providerInfos = null;
            foreach (var fileFactory in tmp)
            {
                if (fileFactory.TryCreateDataInterface(dataInterfaceFilePath, out var dataInterface, out providerInfos))
                {
                    return dataInterface;
                }
            }

            // Null when no file-capable registration exists, or when the last factory failed
            // without reporting error info; the caller then gets null instead of an exception.
            if (providerInfos == null)
            {
                return null;
            }

            // ApplicationException and InvalidOperationException are rethrown unchanged; any other
            // exception type is turned into an ApplicationException with the same message.
            if (providerInfos.RaisedException is ApplicationException || providerInfos.RaisedException is InvalidOperationException)
            {
                throw providerInfos.RaisedException;
            }

            throw new ApplicationException(providerInfos.RaisedException.Message);
        }
    }

    /// <summary>
    /// Holds the exception that a file factory reports when it cannot create a data interface from
    /// a path.
    /// </summary>
    public class DataInterfaceProviderErrorInfos
    {
        public Exception RaisedException { get; }

        public DataInterfaceProviderErrorInfos(Exception ex)
        {
            RaisedException = ex;
        }
    }
}
