/*
 * Decodes the device's answer to a set-and-activate request. When the status reports an invalid
 * target system or application, the 8-bit-word section is read as a string message. The message
 * property allows reading only for that status. CreateMessage wraps the constructor as a factory
 * returning the base message type.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    internal class SetAndActivateProtectionConfigurationResponse : XnpMessage
    {
        private string _invalidConfigurationMessage;

        public string InvalidConfigurationMessage
        {
            get
            {
                // Reading the message under any other status throws InvalidOperationException, so
                // callers must check StatusId first.
                if ( StatusId != ( ushort )XnpErrorStatus.SET_AND_ACTIVATE_PROTECTION_CONFIG_ERROR_INVALID_TARGET_SYSTEM_APPLICATION )
                {
                    throw new System.InvalidOperationException( @"Invalid Configuration message is only valid when InvalidConfigurationTargetSystemDeviceApplicationIndexArray is true" );
                }

                return _invalidConfigurationMessage;
            }
            private set => _invalidConfigurationMessage = value;
        }

        public SetAndActivateProtectionConfigurationResponse( bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // Starts as an empty string, so the getter returns empty rather than null when the
            // status matches but no 8-bit-word section was sent.
            _invalidConfigurationMessage = string.Empty;
            CommandResponseId = ( ushort )CommandId.SetAndActivateProtectionConfiguration;
            if ( StatusId == ( ushort )XnpErrorStatus.SET_AND_ACTIVATE_PROTECTION_CONFIG_ERROR_INVALID_TARGET_SYSTEM_APPLICATION )
            {
                if ( Sections.Contains( XnpWordSize.Word8 ) )
                {
                    // The private setter does not check the status; the guard applies only to
                    // reads.
                    InvalidConfigurationMessage = GetStringFromBytes( Sections[XnpWordSize.Word8].Data, true );
                }
            }
        }

        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
        {
            return new SetAndActivateProtectionConfigurationResponse(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
