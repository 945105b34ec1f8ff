namespace Lantaria.Client.DataInterfaces.Hda.BIR.Serialization
{
    /// <summary>
    /// These values are shared by the writer and the reader of the settings XML, so changing one
    /// breaks loading of files saved with the old value.
    /// </summary>
    internal static class XmlSerializationConstants
    {
        /// <summary>
        /// The namespace of the serialized files
        /// </summary>
        public const string NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Serialization";

        /// <summary>
        /// The prefix to the serialized files
        /// </summary>
        public const string NAMESPACE_PREFIX = "hda";

        /// <summary>
        /// The namespace of the serialized files
        /// </summary>
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Serialization.XmlHdaDataInterface.xsd";

        /// <summary>
        /// The element name of the description
        /// </summary>
        public const string DATA_INTERFACE_ELEMENT_NAME = "HdaDataInterface";
    }
}
