/*
 * Lets the configurator connect to an XMSI device module by giving a generic base action the
 * device-specific parts it asks for: the response message factory, a network node provider, an
 * identifier built from the module's serial number, a fixed main service port, the configuration
 * text to send and a validator for configuration documents. The base class drives these calls.
 * Each override here only returns a fixed object or delegates to XmsiDeviceConfiguration.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Xnp;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

internal class XmsiModuleDeviceConnection : ConfigureModuleTreeNodeActionBase<DmsXmsiModule> {
    public XmsiModuleDeviceConnection(DmsXmsiModule module)
      : base(module) {
    }

    protected override IXnpMessageFactory GetMessageFactory() {
        return XmsiMessageFactory.ResponseFactory;
    }

    protected override NetworkNodeProvider<DmsModuleNetworkNode>
    CreateNetworkNodeProvider() {
        return new XmsiDmsModuleNetworkNodeProvider();
    }

    protected override DmsModuleNetworkNodeIdentifier
    CreateNetworkNodeIdentifier() {
        return new XmsiDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
    }

    protected override int GetMainServicePort() {
        return 30740;
    }

    protected override string WriteConfigurationForDevice() {
        // The cast on null selects the WriteForDevice overload that takes a PersistanceFilterSet
        // rather than the one that takes a Stream.
        return XmsiDeviceConfiguration.WriteForDevice(Module, (PersistanceFilterSet)null);
    }

    protected override bool
    ValidateConfiguration(XDocument document, out IEnumerable<String> validationResults) {
        return XmsiDeviceConfiguration.Instance.ValidateDeviceConfiguration(document, out validationResults);
    }
}
