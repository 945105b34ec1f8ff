/*
 * Builds two lookup tables that turn an incoming V1 card message into its typed class, one for
 * replies and one for requests. Each static property creates its factory on first read and
 * registers one builder per card command. Every builder is keyed by the fixed device and service
 * ids from TelvodexMessage, a command id and the standard response status. Later reads return that
 * same instance. Both tables cover the same ten command ids, pairing each with that command's
 * Response class or Request class. The backing fields are private and written only in the two
 * getters, so the registrations made on first read are all the content each factory gets here.
 */
using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1
{
    /// <summary>
    /// Holds the V1 request and response factories, each keyed by device, service, command id and
    /// status.
    /// </summary>
    public class TelvodexMessageFactory
    {
        /// <summary>
        /// Null until TelvoDexResponseFactory is first read. After that it holds the filled
        /// response factory and is never reset by this class.
        /// </summary>
        private static ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory _telvodexResponseFactory;
        /// <summary>
        /// Same lifecycle as the response field, but it is set only inside TelvoDexRequestFactory.
        /// </summary>
        private static ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory _telvodexRequestFactory;
        
        /// <summary>
        /// Private and empty, so the class cannot be instantiated; both factories are reached only
        /// through the static properties.
        /// </summary>
        private TelvodexMessageFactory()
         {
         }

        /// <summary>
        /// Built lazily on first access and reused afterwards.
        /// </summary>
        public static ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory TelvoDexResponseFactory
        {
            // A new reply type becomes decodable only after a matching registration is added
            // inside this block.
            get
            {
                // The null check is the only thing deciding whether registration runs. Once the
                // field is set, every later read skips straight to the return.
                if (_telvodexResponseFactory == null)
                {
                    // The new factory is stored in the field before any builder is registered, so
                    // the calls below fill the same instance that the getter returns.
                    _telvodexResponseFactory = new ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory();

                    // Every reply is registered under the standard response status only; a reply
                    // with any other status finds no builder here.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetCardVersions,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.CardVersions.GetCardVersionsResponseTelvodexMessage.CreateMessage);

                    // All registrations share device 3 and service 4, so only the command id tells
                    // them apart. For example, a reply carrying Telvodex_GetIpConfiguration with
                    // the standard response status resolves to
                    // GetIpConfigurationResponseTelvodexMessage.CreateMessage.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetIpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration.GetIpConfigurationResponseTelvodexMessage.CreateMessage);

                    // NTP configuration follows the same pattern as IP: the get and set replies
                    // each have their own builder.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetNtpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration.GetNtpConfigurationResponseTelvodexMessage.CreateMessage);

                    // Set commands have their own response classes, so a set confirmation decodes
                    // to SetIpConfigurationResponseTelvodexMessage rather than the get variant.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetIpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration.SetIpConfigurationResponseTelvodexMessage.CreateMessage);
                  
                    // The command id is cast to ushort and the status to byte, matching the key
                    // widths RegisterMessageBuilder takes.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetNtpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration.SetNtpConfigurationResponseTelvodexMessage.CreateMessage);
                    
                    // The two firmware commands use separate ids and separate builders, so a reply
                    // to UploadFirmware is never decoded as the upgrade-and-reboot-style reply
                    // below it.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_UploadFirmwareAndUpgrade,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade.UploadFirmwareAndUpgradeResponseTelvodexMessage.CreateMessage);
                    
                    // Plain firmware upload reply, registered under its own command id.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_UploadFirmware,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade.UploadFirmwareResponseTelvodexMessage.CreateMessage);

                    // Time reference get and set complete the configuration pairs. Changing
                    // TELVODEX_DEVICE_ID or SYSCONFIG_SERVICE_ID moves these keys and the header
                    // stamped by TelvodexMessage together.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetTimeReferenceConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration.GetTimeReferenceConfigurationResponseTelvodexMessage.CreateMessage);

                    // Set time reference reply. Any command id left out of this block has no
                    // builder in the response factory.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration.SetTimeReferenceConfigurationResponseTelvodexMessage.CreateMessage);

                    // RebootCard is the tenth and last reply registered, giving ten distinct
                    // command ids under one device, service and status.
                    _telvodexResponseFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_RebootCard,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.RebootCard.RebootCardResponseTelvodexMessage.CreateMessage);

                }

                // Every caller gets this one shared instance, so a builder registered on it later
                // by any caller is visible to all.
                return _telvodexResponseFactory;
            }
        }

        /// <summary>
        /// Decodes requests arriving in the card's direction, built lazily like the response
        /// factory.
        /// </summary>
        public static ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory TelvoDexRequestFactory
        {
            // Mirrors the response getter, but it registers the Request classes of the same ten
            // commands.
            get
            {
                // This guard works like the one in the response getter: the request builders are
                // registered only on the first read.
                if (_telvodexRequestFactory == null)
                {
                    // The field is assigned before registration, so the builders added below all
                    // land on the instance the getter returns.
                    _telvodexRequestFactory = new ch.AlraBex.Lantaria.Xnp.V1.XnpMessageFactory();

                    // The extra false argument is passed on every request registration and on none
                    // of the response ones.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetCardVersions,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.CardVersions.GetCardVersionsRequestTelvodexMessage.CreateMessage,false);

                    // Request keys reuse the standard response status rather than a
                    // request-specific one. A decoder must therefore look up with that status even
                    // for requests.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetIpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration.GetIpConfigurationRequestTelvodexMessage.CreateMessage,false);

                    // The NTP get request is keyed exactly like its reply. Only the factory it
                    // sits in separates the two.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetNtpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration.GetNtpConfigurationRequestTelvodexMessage.CreateMessage, false);

                    // Set requests carry the new configuration, so each set command needs its own
                    // request class separate from the get one.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetIpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration.SetIpConfigurationRequestTelvodexMessage.CreateMessage, false);

                    // Set NTP request, registered with the same trailing false as every other
                    // request.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetNtpConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.NtpConfiguration.SetNtpConfigurationRequestTelvodexMessage.CreateMessage, false);

                    // The firmware requests mirror the two separate firmware replies, one builder
                    // per command id.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_UploadFirmwareAndUpgrade,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade.UploadFirmwareAndUpgradeRequestTelvodexMessage.CreateMessage, false);

                    // Plain firmware upload request, kept apart from the upgrade variant by its
                    // command id.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_UploadFirmware,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.FirmwareUpgrade.UploadFirmwareRequestTelvodexMessage.CreateMessage, false);

                    // Time reference set is registered before get here, the opposite of the
                    // response factory. Each key is still distinct, so neither entry replaces the
                    // other.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration.SetTimeReferenceConfigurationRequestTelvodexMessage.CreateMessage, false);

                    // Time reference get request; its key matches the response registration except
                    // for which factory holds it.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_GetTimeReferenceConfiguration,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration.GetTimeReferenceConfigurationRequestTelvodexMessage.CreateMessage, false);

                    // RebootCard closes the request table with the same ten command ids the
                    // response table holds.
                    _telvodexRequestFactory.RegisterMessageBuilder(TelvodexMessage.TELVODEX_DEVICE_ID,
                                                                TelvodexMessage.SYSCONFIG_SERVICE_ID,
                                                                (ushort)XnpCommandId.Telvodex_RebootCard,
                                                                (byte)XnpStatusId.StandardResponse,
                                                                ch.AlraBex.Lantaria.Telvodex.Xnp.V1.RebootCard.RebootCardRequestTelvodexMessage.CreateMessage, false);

                }
                // Returns the single cached request factory, which is shared by all callers in the
                // same way as the response one.
                return _telvodexRequestFactory;
            }
        }
    }
}
