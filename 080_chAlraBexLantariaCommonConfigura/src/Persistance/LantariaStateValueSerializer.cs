/*
 * Serializes a LantariaStateValue as its Id text and, on load, resolves the GUID through
 * LantariaStateValue.Get, following the same pattern as the alarm state serializer.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class LantariaStateValueSerializer : XmlValueSerializer<LantariaStateValue>
    {
        /// <summary>
        /// Empty or non-GUID text gives null. A valid GUID is resolved through LantariaStateValue.Get.
        /// </summary>
        public override LantariaStateValue Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return LantariaStateValue.Get(readGuid);
            }

            return null;
        }

        public override string Export(LantariaStateValue value)
        {
            if (value == null)
            {
                // Null values are rejected here, so an absent state must be handled by the caller
                // before export.
                throw new ArgumentNullException("value");
            }

            // The default Guid format, 32 hex digits in hyphenated groups, is a form Guid.TryParse
            // in Parse accepts.
            return value.Id.ToString();
        }
    }
}
