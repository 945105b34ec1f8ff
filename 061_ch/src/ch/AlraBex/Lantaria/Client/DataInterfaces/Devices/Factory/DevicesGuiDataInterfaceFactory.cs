/*
 * Builds the wizard side of the device data interface. It creates one selection context and hands
 * it to both the browsing step and the device-type step, so the device lists they work on come
 * from that context. When discovery is in use, the step list holds only the browsing step. Each
 * change to that flag is forwarded as a steps-changed notice so the wizard can read WizardSteps
 * again. At the end, CreateDataInterfaces turns the context's discovered or manually specified
 * devices into one data interface.
 */
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.WizardControls;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    using Resources = ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties.Resources;
  public class DevicesGuiDataInterfaceFactory : BaseGuiDataInterfaceFactory<DevicesDataInterfaceFactory>
  {
    private readonly DeviceBrowsingWizardControl _deviceBrowsingWizardControl;
    private readonly DeviceSelectionContext _deviceSelectionContext;
    private readonly DeviceTypeWizardControl _deviceTypeWizardControl;


    public override DataInterfaceType Type
    {
      get { return DevicesDataInterfaceIdentifier.DataInterfaceType; }
    }

    public override string Name
    {
      get { return Resources.GuiDataInterfaceFactoryFactory_Name; }
    }

    public override IEnumerable<BaseWizardUserControl> WizardSteps
    {
      get
      {
        // Example: with discovery on, the wizard gets one step. With it off, a second step follows
        // in which every manually specified device must be given a type before Next or Finish is
        // enabled.
        return _deviceBrowsingWizardControl.IsUsingDiscovery
                 ? new WizardContentPaneBase[] {
                                                 _deviceBrowsingWizardControl
                                               }
                 : new WizardContentPaneBase[] {
                                                 _deviceBrowsingWizardControl,
                                                 _deviceTypeWizardControl
                                               };
      }
    }

    public override int SortIndex
    {
      get { return 1; }
    }


    public override Image Logo
    {
      get { return Resources.BriletroSmart_64; }
    }

    public override string Description
    {
      get { return Resources.WizardDescription; }
    }


    public DevicesGuiDataInterfaceFactory(DevicesDataInterfaceFactory coreFactory, WizardDialog wizardDialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers)
      : base(coreFactory, wizardDialog, usedDataInterfaceIdentifiers)
    {
      // One context is created per factory and given to both step controls. The device-type step
      // fills its grid from the context's ManuallySpecifiedDevices, and CreateDataInterfaces reads
      // the same context later.
      _deviceSelectionContext = new DeviceSelectionContext();

      _deviceBrowsingWizardControl = new DeviceBrowsingWizardControl(CoreFactory.DeviceTypeInformationProvider, _deviceSelectionContext);
      // WizardSteps returns a different set depending on the discovery flag, so every toggle must
      // reach InvokeWizardStepsChanged through this handler.
      _deviceBrowsingWizardControl.IsUsingDiscoveryChanged += IsUsingDiscoveryChanged;
      _deviceTypeWizardControl = new DeviceTypeWizardControl(CoreFactory.DeviceTypeInformationProvider, _deviceSelectionContext);
    }

   
    public override IEnumerable<IDataInterface> CreateDataInterfaces()
    {
      // Either branch returns exactly one interface, and only the device list passed in differs.
      // Here the flag is read from the shared context, while WizardSteps reads it from the
      // browsing control.
      return _deviceSelectionContext.IsUsingDiscovery
               ? new IDevicesDataInterface[] {
                                               CoreFactory.CreateDataInterface(_deviceSelectionContext.DiscoveredDevices, false,
                                                                               true, true, false)
                                             }
               : new IDevicesDataInterface[] {
                                               CoreFactory.CreateDataInterface(_deviceSelectionContext.ManuallySpecifiedDevices,
                                                                               false, true, true, false)
                                             };
    }


    /// <summary>
    /// The new flag value in the event args is not used, because WizardSteps reads the current
    /// state itself.
    /// </summary>
    private void IsUsingDiscoveryChanged(DeviceBrowsingWizardControl sender, EventArgs<bool> isUsingDiscovery)
    {
        InvokeWizardStepsChanged();
    }
  }
}
