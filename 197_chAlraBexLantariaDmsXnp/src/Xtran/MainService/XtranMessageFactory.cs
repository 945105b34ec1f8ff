/*
 * Builds the response message factory for Xtran devices once, on first use, mapping each response
 * command id to the CreateMessage function of its response type. The first read of ResponseFactory
 * creates the factory under a lock and registers every builder, and later reads return the same
 * instance. Extensions.GetXnpMessageFactory returns it for Xtran modules. Besides the ids it
 * shares with the Xmsi factory, it adds packet description, direct data, DSI activation and sensor
 * bypass responses.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;

using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService
{
    public class XtranMessageFactory
    {
        /// <summary>
        /// Null until the first ResponseFactory read, then shared by all callers.
        /// </summary>
        private static XnpMessageFactory _responseFactory;
        /// <summary>
        /// Guards creation so that concurrent first reads cannot each build and fill a separate
        /// instance.
        /// </summary>
        private static readonly Object _lockResponseFactory = new Object();

        private XtranMessageFactory()
        {
        }

        /// <summary>
        /// Typed as the concrete XnpMessageFactory, while the Xmsi and UDP factories expose
        /// IXnpMessageFactory; Extensions still returns it through the interface.
        /// </summary>
        public static XnpMessageFactory ResponseFactory
        {
            get
            {
                // Taken on every read, so the null check and all registrations act as one step and
                // no reader sees a factory with only some builders in place.
                lock (_lockResponseFactory)
                {
                    if (_responseFactory == null)
                    {
                        _responseFactory = new XnpMessageFactory();

                        _responseFactory.RegisterMessageBuilder(0x1001, Xnp.MainService.RequestPairing.RequestPairingResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x1002, Xnp.MainService.ForcePairing.ForcePairingResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x4002, Xnp.MainService.GetDataAvailability.GetDataAvailabilityResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x4003, Xnp.MainService.GetData.GetDataResponseMessage.CreateMessage);
                        // 0x4001 packet description is registered only in this factory.
                        _responseFactory.RegisterMessageBuilder(0x4001, Xnp.MainService.GetPacketDescription.GetPacketDescriptionResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x2001, Xnp.MainService.Locate.LocateResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x3001, Xnp.MainService.GetConfiguration.GetConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3002, Xnp.MainService.SetConfiguration.SetConfigurationResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x5001, Xnp.MainService.GetFirmwareVersion.GetFirmwareVersionResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x5002, Xnp.MainService.FirmwareUpgrade.FirmwareUpgradeResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x5003, Xnp.MainService.FirmwareUpgradeWithoutReboot.FirmwareUpgradeWithoutRebootResponseMessage.CreateMessage);
                        // No 0x5005 station description builder here, unlike the Xmsi factory.
                        _responseFactory.RegisterMessageBuilder(0x5004, Xnp.MainService.Reboot.RebootResponseMessage.CreateMessage);

                        // Here 0x3005 is ClearConfiguration and 0x3003 is ActivateConfiguration,
                        // the reverse of the Xmsi factory; an id change must be made per factory.
                        _responseFactory.RegisterMessageBuilder(0x3005, Common.MainService.ClearConfiguration.ClearConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3003, Xnp.MainService.ActivateConfiguration.ActivateConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3004, Xnp.MainService.RollbackConfiguration.RollbackConfigurationResponseMessage.CreateMessage);

                        // The 0x9 range (DSI activation here, sensor bypass below) exists only in
                        // this factory.
                        _responseFactory.RegisterMessageBuilder(0x9002, Xnp.MainService.ActivateDsi.ActivateDsiResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x6001, Xnp.MainService.GetTimeSynchronizationConfiguration.GetTimeSynchronizationConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x6002, Common.MainService.SetTimeSynchronizationConfiguration.SetTimeSynchronizationConfigurationResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x8002, Xnp.MainService.TestLed.TestLedResponseMessage.CreateMessage);

                        // Id 0x0000 maps to the shared GetDeviceInfo response type, as in the Xmsi
                        // and UDP factories.
                        _responseFactory.RegisterMessageBuilder(0x0000, GetDeviceInfoResponseMessage.CreateMessage);
                        // The builder for 0x4006 creates GetDirectDataAvailabilityResponseMessage,
                        // whose constructor also sets CommandResponseId to 0x4006, so the
                        // registered id and the message's own id match.
                        _responseFactory.RegisterMessageBuilder(0x4006, Xmc.Xnp.V2.GetDirectDataAvailabilityResponseMessage.CreateMessage);

                        // 0x4005 direct data has a response builder only in this factory.
                        _responseFactory.RegisterMessageBuilder(0x4005, MainService.GetDirectData.GetDirectDataResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x9003, Xnp.MainService.SensorBypass.SensorBypassResponseMessage.CreateMessage);
                    }
                }

                return _responseFactory;
            }
        }
    }
}
