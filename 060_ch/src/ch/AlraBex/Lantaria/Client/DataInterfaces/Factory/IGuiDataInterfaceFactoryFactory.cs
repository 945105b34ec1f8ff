/*
 * Declares a creator that builds an IGuiDataInterfaceFactory for a wizard dialog, given the
 * identifiers of data interfaces already in use, and reports live-data and events support.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public interface IGuiDataInterfaceFactoryFactory
    {
        DataInterfaceType Type { get; }

        string Name { get; }

        bool IsLiveDataSupported { get; }

        bool IsEventsSupported { get; }

        IGuiDataInterfaceFactory Create(WizardDialog wizardDialog,
            IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers);
    }
}
