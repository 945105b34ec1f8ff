using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Configuration.SerializationForDevice
{
    public interface IDmsDeviceConfiguration
    {
        // The minimum schema index that persists the data from the config file in flash.
        int MinSchemaWithNewPersistance
        {
            get;
        }

        int GetConfigId(string moduleConfiguration);

        /// <summary>
        /// Returns true when the document passes; the messages come back through validationResults.
        /// </summary>
        bool Validate(XDocument document, out System.Collections.Generic.IEnumerable<ValidationError> validationResults);

        /// <summary>
        /// Produces the text sent to the device for the given module.
        /// </summary>
        string WriteForDevice(IDmsModule module);
    }
}
