/*
 * Constants for devices XML serialization: the namespace and its prefix, the schema file name and
 * the root element name.
 */
namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
  internal class DevicesSerializationConstants
  {
    public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Serialization";
    public const string NAMESPACE_PREFIX = "devices";
    public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Serialization.DevicesConfiguration.xsd";
    public const string DATA_INTERFACE_ELEMENT_NAME = "DevicesDataInterface";
  }
}
