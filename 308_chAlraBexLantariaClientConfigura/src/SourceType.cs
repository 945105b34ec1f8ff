namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Source of a configuration.
    /// </summary>
    public enum SourceType
    {
        Server,

        XmlFile,

        Device,

        /// <summary>
        /// The configuration is read from an HDA file.
        /// </summary>
        HdaFile
    }
}
