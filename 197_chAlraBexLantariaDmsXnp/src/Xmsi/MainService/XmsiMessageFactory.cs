/*
 * Builds the response message factory for Xmsi devices once, on first use, mapping each response
 * command id to the CreateMessage function of its response type. The first read of ResponseFactory
 * creates the factory under a lock and registers every builder, and later reads return that same
 * instance. Extensions.GetXnpMessageFactory hands this factory out for Xmsi modules.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService
{
    public class XmsiMessageFactory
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

        /// <summary>
        /// Private constructor: the type is used only through its static property.
        /// </summary>
        private XmsiMessageFactory()
        {
        }

        public static IXnpMessageFactory ResponseFactory
        {
            get
            {
                // The lock is taken on every read, not only the first, so the null check and the
                // registration act as one step and no reader gets a partly registered factory.
                lock (_lockResponseFactory)
                {
                    if (_responseFactory == null)
                    {
                        _responseFactory = new XnpMessageFactory();

                        // Ids are grouped by their high hex digit as registered below: 0x1
                        // pairing, 0x2 locate, 0x3 configuration, 0x4 data, 0x5 firmware and
                        // station, 0x6 time sync, 0x8 LED test.
                        _responseFactory.RegisterMessageBuilder(0x1001, Xnp.MainService.RequestPairing.RequestPairingResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x1002, Xnp.MainService.ForcePairing.ForcePairingResponseMessage.CreateMessage);

                        // Only data availability and data are registered in the 0x4 range; an id
                        // such as 0x4001, which the Xtran factory maps, has no builder here.
                        _responseFactory.RegisterMessageBuilder(0x4002, Xnp.MainService.GetDataAvailability.GetDataAvailabilityResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x4003, Xnp.MainService.GetData.GetDataResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x2001, Xnp.MainService.Locate.LocateResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x3001, Xnp.MainService.GetConfiguration.GetConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3002, Xnp.MainService.SetConfiguration.SetConfigurationResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x5001, Xnp.MainService.GetFirmwareVersion.GetFirmwareVersionResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x5002, Xnp.MainService.FirmwareUpgrade.FirmwareUpgradeResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x5003, Xnp.MainService.FirmwareUpgradeWithoutReboot.FirmwareUpgradeWithoutRebootResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x5004, Xnp.MainService.Reboot.RebootResponseMessage.CreateMessage);
                        // 0x5005 is registered only in this factory, not in the Xtran one.
                        _responseFactory.RegisterMessageBuilder(0x5005, Xnp.MainService.GetGeneralStationDescription.GetGeneralStationDescriptionResponseMessage.CreateMessage);

                        // Clear, rollback and activate take 0x3003, 0x3004 and 0x3005 here; the
                        // Xtran factory maps 0x3005 to ClearConfiguration and 0x3003 to
                        // ActivateConfiguration, so ids cannot be copied between the two factories
                        // unchanged.
                        _responseFactory.RegisterMessageBuilder(0x3003, Common.MainService.ClearConfiguration.ClearConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3005, Xnp.MainService.ActivateConfiguration.ActivateConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x3004, Xnp.MainService.RollbackConfiguration.RollbackConfigurationResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x6001, Xnp.MainService.GetTimeSynchronizationConfiguration.GetTimeSynchronizationConfigurationResponseMessage.CreateMessage);
                        _responseFactory.RegisterMessageBuilder(0x6002, Common.MainService.SetTimeSynchronizationConfiguration.SetTimeSynchronizationConfigurationResponseMessage.CreateMessage);

                        _responseFactory.RegisterMessageBuilder(0x8002, Xnp.MainService.TestLed.TestLedResponseMessage.CreateMessage);

                        // Id 0x0000 maps to the shared GetDeviceInfo response type, which the
                        // Xtran and UDP factories also register.
                        _responseFactory.RegisterMessageBuilder(0x0000, GetDeviceInfoResponseMessage.CreateMessage);
                    }
                }

                return _responseFactory;
            }
        }
    }
}
