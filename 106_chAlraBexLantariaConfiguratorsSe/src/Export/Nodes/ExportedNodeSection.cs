namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    /// <summary>
    /// Represents a section of <see cref="ExportedNode"/>. Owns the same <see cref="ExportedNodeProperty"/>
    /// as <see cref="ExportedNode"/>.
    /// </summary>
    public class ExportedNodeSection : ExportedNodePropertiesOwner
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the name.</value>
        public string Name { get;}

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedNodeSection"/> class.
        /// </summary>
        /// <param name="name">The name of the section.</param>
        public ExportedNodeSection(string name)
        {
			Name = name;
        }
    }
}
