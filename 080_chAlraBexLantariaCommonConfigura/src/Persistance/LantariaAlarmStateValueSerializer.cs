/*
 * Writes a LantariaAlarmStateValue to XML as its Id and reads it back by passing the parsed GUID
 * to LantariaAlarmStateValue.Get, so the loaded value comes from that type's own lookup.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class LantariaAlarmStateValueSerializer : XmlValueSerializer<LantariaAlarmStateValue>
    {
        /// <summary>
        /// Returns null for empty or non-GUID text. Otherwise the alarm state is resolved through
        /// LantariaAlarmStateValue.Get.
        /// </summary>
        public override LantariaAlarmStateValue Parse(string xmlValue)
        {
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return LantariaAlarmStateValue.Get(readGuid);
            }

            return null;
        }

        public override string Export(LantariaAlarmStateValue value)
        {
            if (value == null)
            {
                // Export throws on null instead of writing an empty string, even though an empty
                // string is what Parse maps back to null.
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
