/*
 * Holds one GetTimeSynchronizationConfiguration response and parses its Word8 text into a
 * configuration object during construction. The property getter then enforces two conditions in
 * turn: the status must be Ok and the parse must have succeeded. If either fails, it throws
 * InvalidOperationException with a message naming the condition that failed.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;
using System;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetTimeSynchronizationConfiguration
{
    internal class GetTimeSynchronizationConfigurationResponseMessage : DmsMessage
    {
        /// <summary>
        /// Stays false unless the status is Ok, a Word8 section exists and TryParse succeeds; an Ok
        /// response without that section therefore reads as a parse failure.
        /// </summary>
        private readonly bool _configurationParsedSuccessfully;

        private TimeSynchronizationConfiguration _timeSynchronizationConfiguration;

        public TimeSynchronizationConfiguration TimeSynchronizationConfiguration
        {
            get
            {
                if (StatusId == (ushort)DmsMessageStatus.Ok)
                {
                    if (_configurationParsedSuccessfully)
                    {
                        return _timeSynchronizationConfiguration;
                    }

                    throw new InvalidOperationException("The configuration has not been correctly parsed.");
                }

                throw new InvalidOperationException("The message does not belong to the correct 'StatusId'.");
            }
            private set { _timeSynchronizationConfiguration = value; }
        }


        public GetTimeSynchronizationConfigurationResponseMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;

            CommandResponseId = (ushort)CommandId.GetTimeSynchronizationConfiguration;
            // The Word8 section is indexed only after Contains confirms it exists, and responses
            // with any status other than Ok are never parsed.
            if (StatusId == (ushort)DmsMessageStatus.Ok
                && Sections.Contains(XnpWordSize.Word8))
            {
                if (TimeSynchronizationConfiguration.TryParse(
                        XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true),
                        out var configuration))
                {
                    TimeSynchronizationConfiguration = configuration;
                    _configurationParsedSuccessfully = true;
                }
                else
                {
                    _configurationParsedSuccessfully = false;
                }
            }
        }

        /// <summary>
        /// Factory with the constructor's signature that returns the response typed as XnpMessage.
        /// </summary>
        public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            return new GetTimeSynchronizationConfigurationResponseMessage(hasMoreFragment, statusId, sectionCollection);
        }
    }
}
