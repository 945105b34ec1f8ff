/*
 * Maps DMS device types to the objects and port number that XNP communication with them needs.
 * TryGetDefaultTypes works from a configured device instance, and TryGetConnectionInfo works from
 * a configuration node type alone. Both report success through their return value, and when the
 * type is not recognised they set every out parameter to null or -1. For XMSI modules,
 * TryGetDefaultTypes also gathers module state entities through GetCommonStateEntities and adds
 * one entity per XMSI port.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.States;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal static class DmsDeviceDriverHelper
{
    public const int MAX_CHANNELS_ALLOWED = 2;

    /// <summary>
    /// Pattern-matches the device in order, XTRAN module first and then XMSI module; any other
    /// device yields false. Both recognised types use port 30740, while the device info, device
    /// configuration and response factory objects differ per type.
    /// </summary>
    internal static bool TryGetDefaultTypes(IDevice device,
                                            out IGetDeviceInfo? getDeviceInfo,
                                            out IXnpDeviceConfiguration? dmsDeviceConfiguration,
                                            out IXnpMessageFactory? messageFactory,
                                            out int mainServicePortNumber)
    {
        if (device is DmsXtranModule)
        {
            _ = (DmsXtranModule)device;
            getDeviceInfo = XtranGetDeviceInfo.Instance;
            dmsDeviceConfiguration = XtranDeviceConfiguration.Instance;
            messageFactory = XtranMessageFactory.ResponseFactory;
            mainServicePortNumber = 30740;

            return true;
        }

        // The XMSI branch first collects state entities: the common module list plus one entity
        // for each DmsXmsiPort among the module's communication interfaces.
        if (device is DmsXmsiModule dmsXmsiModule)
        {
            var stateEntities = GetCommonStateEntities(dmsXmsiModule);
            dmsXmsiModule.CommunicationInterfaces.OfType<DmsXmsiPort>().ForEach(port =>
                                                                                {
                                                                                    // A PROFIBUS port contributes its ProfiSafePortOk
                                                                                    // state, and every other port type contributes its
                                                                                    // fieldbus link status. Single throws if a port has
                                                                                    // no entity or more than one entity with that
                                                                                    // definition id, so such a port makes the whole call
                                                                                    // throw instead of returning false.
                                                                                    stateEntities.Add(port.Type.Equals(DmsConfigurationNodeTypeProvider.DmsXmsiProfibusPort)
                                                                                                          ? port.StateEntities
                                                                                                                .Single(s => s.DefinitionId.Equals(DmsStatesDefinitionProvider.ProfiSafePortOk.Definition.Id))
                                                                                                          : port.StateEntities.Single(s => s.DefinitionId.Equals(DmsStatesDefinitionProvider
                                                                                                                                                                 .FieldbusPortLinkStatus.Definition.Id)));
                                                                                });

            getDeviceInfo = XmsiGetDeviceInfo.Instance;
            dmsDeviceConfiguration = XmsiDeviceConfiguration.Instance;
            messageFactory = XmsiMessageFactory.ResponseFactory;
            mainServicePortNumber = 30740;

            return true;
        }

        // For an unrecognised device the outputs are set to null and -1, so callers must check the
        // return value before using them.
        getDeviceInfo = null;
        dmsDeviceConfiguration = null;
        messageFactory = null;
        mainServicePortNumber = -1;

        return false;
    }

    /// <summary>
    /// Resolves connection objects from a node type when no device instance is at hand. XSTAT
    /// modules share the XTRAN device info, response factory and port, and XMSI has its own
    /// objects. Every other type returns false with null and -1. Unlike TryGetDefaultTypes, this
    /// produces no device configuration and no state entities.
    /// </summary>
    internal static bool TryGetConnectionInfo(ConfigurationNodeType configurationNodeType,
                                              out IGetDeviceInfo? getDeviceInfo,
                                              out IXnpMessageFactory? messageFactory,
                                              out int portNumber)
    {
        if (configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXtranModule) || configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXstatModule))
        {
            getDeviceInfo = XtranGetDeviceInfo.Instance;
            messageFactory = XtranMessageFactory.ResponseFactory;
            portNumber = 30740;
            return true;
        }

        if (configurationNodeType.Equals(DmsConfigurationNodeTypeProvider.DmsXmsiModule))
        {
            getDeviceInfo = XmsiGetDeviceInfo.Instance;
            messageFactory = XmsiMessageFactory.ResponseFactory;
            portNumber = 30740;
            return true;
        }

        getDeviceInfo = null;
        messageFactory = null;
        portNumber = -1;

        return false;
    }

    /// <summary>
    /// Builds a new list on each call. It holds 22 fixed module-level states (operating mode,
    /// locking, PTP and global synchronisation, health and link statuses, the DSI inputs and the
    /// DSI master status), then one RelayStatus entity per relay, then one LogicalFunctionStatus
    /// entity per logical function, in that order. For example, a module with 2 relays and 3
    /// logical functions yields 22 + 2 + 3 = 27 entries. The caller appends port states to the
    /// returned list.
    /// </summary>
    private static System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntity> GetCommonStateEntities(IDmsModule dmsModule)
    {
        var stateEntities = new System.Collections.Generic.List<ch.AlraBex.Lantaria.Common.Configuration.Items.States.ILantariaStateEntity>
                            {
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.OperatingMode.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.LockedStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.PtpSynchronizationStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.PtpMasterStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.GlobalSynchronization.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.XnpMaxConnections.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.MemoryStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.AnalogChainStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.PowerSupplyStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.TemperatureStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DspCpuLoadStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.RealTimeNetworkStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.LeftPortDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.EthernetLinkStatus.RightPortDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmBypassDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.AlarmResetDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.SensorBypassDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.MultiPurposeDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiStatus.TripMultiplyDefinition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.DsiMasterStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.EthernetLeftPortRxQualityStatus.Definition.Id),
                                dmsModule.GetStateEntity(DmsStatesDefinitionProvider.EthernetRightPortRxQualityStatus.Definition.Id),
                            };

        // Relay states follow the fixed ones, in the order given by dmsModule.Relays.
        stateEntities.AddRange(dmsModule.Relays.Select(relay => relay.GetStateEntity(DmsStatesDefinitionProvider.RelayStatus.Definition.Id)));

        stateEntities.AddRange(dmsModule.LogicalFunctions.Select(lf => lf.GetStateEntity(DmsStatesDefinitionProvider.LogicalFunctionStatus.Definition.Id)));

        return stateEntities;
    }
}
