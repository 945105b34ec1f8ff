/*
 * Names the devices configuration schema: its namespace, the devices prefix, the schema file name
 * made by appending DevicesConfiguration.xsd to the namespace, and the data interface element
 * name.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Serialization
{
    internal class Serialization
    {
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Serialization";

        public const string NAMESPACE_PREFIX = @"devices";

        /// <summary>
        /// Resolves to
        /// "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Serialization.DevicesConfiguration.xsd".
        /// </summary>
        public const string FILE_NAMESPACE = NAMESPACE + ".DevicesConfiguration.xsd";

        public const string DATA_INTERFACE_ELEMENT_NAME = @"DevicesDataInterface";
    }
}
