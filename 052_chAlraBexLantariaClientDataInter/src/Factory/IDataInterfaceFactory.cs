/*
 * Disposable factory for one DataInterfaceType that builds data interfaces either from serialized
 * XML or from an identifier.
 */
using System;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IDataInterfaceFactory : IDisposable
    {
        DataInterfaceType Type { get; }

        IDataInterface CreateDataInterface(XmlReader xmlReader);

        IDataInterface CreateDataInterface(IDataInterfaceIdentifier dataInterfaceIdentifier);
    }
}
