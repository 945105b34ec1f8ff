/*
 * Decodes a GetNtpConfiguration response. On plain success with a Word8 section, it turns the
 * bytes into text, parses that into an NtpConfiguration and records whether parsing worked. The
 * NtpConfiguration getter then guards access: it throws when the status was not success, or when
 * parsing failed or never ran.
 */
using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    /// <summary>
    /// Response message: GetNtpConfigurationResponseMessage
    /// Defines a GetNtpConfiguration Response XNP-Message (using XNP message data format V2.0)
    /// </summary>
    internal class GetNtpConfigurationResponseMessage : XnpMessage
    {
        /// <summary>
        /// Stays false unless the status is success, a Word8 section exists and TryParse succeeds,
        /// so a success answer without a Word8 section reads as a parse failure.
        /// </summary>
        private readonly bool _configurationParsedSuccessfully;
        private NtpConfiguration _ntpConfiguration;

        public NtpConfiguration NtpConfiguration
        {
            get
            {
                // Checked before the parse flag, so a failed command reports the status problem
                // rather than a parse problem.
                if (StatusId != (int)XnpStatusCode.CommandSuccesfullyExecuted)
                {
                    throw new InvalidOperationException("Not available if command wasn't executed successfully");
                }

                if (!_configurationParsedSuccessfully)
                {
                    throw new InvalidOperationException("Not available because the configuration couldn't be parsed.");
                }

                return _ntpConfiguration;
            }
            private set
            {
                _ntpConfiguration = value;
            }
        }

        public GetNtpConfigurationResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            CommandResponseId = 0x6001;

            // structure of answer

            //      Data1   Data2
            //     _0| _1| _2| _3|
            // long|NTP_mode(IGNORE)|
            // byte[]......|1|#1|OK|Internet|<server address>|
            if (StatusId == (int)XnpStatusCode.CommandSuccesfullyExecuted && Sections.Contains(XnpWordSize.Word8))
            {
                // Only the Word8 section is decoded; no other section of the answer is read.
                var text = GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);

                if (NtpConfiguration.TryParse(text, out NtpConfiguration ntpConfigurationInstance))
                {
                    NtpConfiguration = ntpConfigurationInstance;
                    _configurationParsedSuccessfully = true;
                }
                else
                {
                    // On a failed parse the configuration field keeps its default, and the getter
                    // blocks access to it.
                    _configurationParsedSuccessfully = false;
                }
            }
        }

        /// <summary>
        /// Creates a XnpMessage from the message fragment.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new GetNtpConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
