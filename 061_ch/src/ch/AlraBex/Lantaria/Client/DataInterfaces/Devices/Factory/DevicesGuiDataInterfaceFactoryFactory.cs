/*
 * Acts as the single shared source of device wizard factories. Instance builds the object on first
 * access, wrapping the core factory-factory's own Instance, and the private constructor keeps
 * other code from making more copies. Each Create call makes a new core factory and wraps it,
 * together with the given wizard dialog and used identifiers, in a new
 * DevicesGuiDataInterfaceFactory, so each call gets its own selection context and step controls.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources;
  public class DevicesGuiDataInterfaceFactoryFactory : BaseGuiDataInterfaceFactoryFactory<DevicesDataInterfaceFactoryFactory>
  {
    private static DevicesGuiDataInterfaceFactoryFactory m_instance;


    public override DataInterfaceType Type
    {
      get { return DevicesDataInterfaceIdentifier.DataInterfaceType; }
    }

    public static DevicesGuiDataInterfaceFactoryFactory Instance
    {
      get
      {
        // The object is built on the first read and the same one is returned on every later read.
        if (m_instance == null)
          m_instance = new DevicesGuiDataInterfaceFactoryFactory(DevicesDataInterfaceFactoryFactory.Instance);

        return m_instance;
      }
    }

    public override string Name
    {
      get { return Resources.GuiDataInterfaceFactoryFactory_Name; }
    }


    private DevicesGuiDataInterfaceFactoryFactory(DevicesDataInterfaceFactoryFactory coreFactoryFactory)
       : base(coreFactoryFactory)
    {
       
    }


    public override IGuiDataInterfaceFactory Create(WizardDialog wizardDialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers)
    {
      return new DevicesGuiDataInterfaceFactory(DevicesDataInterfaceFactoryFactory.Instance.Create(), wizardDialog, usedDataInterfaceIdentifiers);
    }
  }
}
