/*
 * Uppercases the stored serial numbers of Mpc4g2 standard devices and CPU devices when a document
 * moves from version 1.21 to 1.22. DoUpdate gathers both device kinds through
 * SerializationConversionHelper. AddModificationIfSerialIsNotUppercase then queues one
 * property-value change for each serial that differs from its uppercase form. The whole list is
 * applied to the document in one call.
 */
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    public class Convert01V21To01V22 : GenericXmlUpgrade
    {
        private const string MPC4G2_STANDARD_NODE_TYPE = "Lantaria.Mpc4g2.Mpc4g2StandardDevice";
        private const string CPUM_NODE_TYPE = "Lantaria.Cpu.CpuDevice";
        private const string SERLIAL_NUMBER_PROPERTY_NAME = "SerialNumber";
        public Convert01V21To01V22()
            : base(GlobalProvider.PackageId, new Version(1, 21), new Version(1, 22), DoUpdate)
        {
        }

        /// <summary>
        /// Both device lists are scanned before anything is written, so every change lands in a
        /// single ApplyObjectModifications pass over the same document that is then returned.
        /// </summary>
        private static XDocument DoUpdate(XDocument document)
        {
            var modifications = new List<XmlObjectModification>();

            List<XmlFoundObject> mpc4g2Devices = SerializationConversionHelper.GetObjects(document, 
                "Lantaria.Mpc4g2.Mpc4g2StandardDevice", 
                new List<string> 
                {"Lantaria.Mpc4g2.Mpc4g2DeviceSerialNumberManager" });
            AddModificationIfSerialIsNotUppercase(modifications, mpc4g2Devices, "Lantaria.Mpc4g2.Mpc4g2StandardDevice");

            List<XmlFoundObject> cpumDevices = SerializationConversionHelper.GetObjects(document,
                "Lantaria.Cpu.CpuDevice",
                new List<string>
                {"Lantaria.Mpc4g2.Mpc4g2DeviceSerialNumberManager" });
            AddModificationIfSerialIsNotUppercase(modifications, cpumDevices, "Lantaria.Cpu.CpuDevice");

            SerializationConversionHelper.ApplyObjectModifications(document, modifications);

            return document;
        }

        private static void AddModificationIfSerialIsNotUppercase(List<XmlObjectModification> modifications, List<XmlFoundObject> devices, string deviceNodeType)
        {
            foreach (var mpc4g2Device in devices)
            {
                // Devices without a SerialNumber property entry are skipped and get no change.
                if (mpc4g2Device.PropertyValuesByName.TryGetValue(SERLIAL_NUMBER_PROPERTY_NAME, out var serialNumberProperty))
                {
                    // ToUpper uses the current culture. For "ab12c" the uppercase form is "AB12C",
                    // so a change from "ab12c" to "AB12C" is queued; a value that is already
                    // "AB12C" compares equal and is left alone.
                    string sn = serialNumberProperty.PropertyValue.ToUpper();
                    if (serialNumberProperty.PropertyValue != sn)
                    {
                        modifications.Add(new XmlObjectPropertyValueModification(
                            deviceNodeType, SERLIAL_NUMBER_PROPERTY_NAME, serialNumberProperty.PropertyValue, sn, null, null));
                    }
                }
            }
        }
    }
}
