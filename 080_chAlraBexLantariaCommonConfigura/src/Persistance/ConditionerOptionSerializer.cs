/*
 * Turns a ConditionerOption into its Id text for XML and resolves such text back to an option
 * through Conditioners.GetConditionerOption.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Serializers;

namespace ch.AlraBex.Lantaria.Common.Configuration.Persistance
{
    public class ConditionerOptionSerializer : XmlValueSerializer<ConditionerOption>
    {
        public override ConditionerOption Parse(string xmlValue)
        {
            // Empty or missing text means no value was stored, so null is returned before any GUID
            // parsing.
            if (string.IsNullOrEmpty(xmlValue))
            {
                return null;
            }

            Guid readGuid;
            if (Guid.TryParse(xmlValue, out readGuid))
            {
                return Conditioners.GetConditionerOption(readGuid);
            }

            // Text that is not a GUID in any format Guid.TryParse accepts also yields null rather
            // than an exception.
            return null;
        }

        public override string Export(ConditionerOption value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            return value.Id.ToString();
        }
    }
}
