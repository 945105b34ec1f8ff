namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export.Nodes
{
    /// <summary>
    /// Represents an exported property corresponding to a detail in a configuration file.
    /// </summary>
    public class ExportedNodeProperty
    {
        /// <summary>
        /// Kept as an object so the text is produced only when Value is read. A mutable value can
        /// therefore still change the output after it has been added.
        /// </summary>
        private readonly object _value;

        /// <summary>
        /// Gets the property name.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the property name.</value>
        public string Name { get; }

        /// <summary>
        /// Gets the property display name.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the property display name.</value>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <value>A <see cref="string"/> value that represents the property value.</value>
        public string Value => GetValueText();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportedNodeProperty"/> class.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="displayName">The display name of the property.</param>
        /// <param name="value">The value of the property.</param>
        public ExportedNodeProperty(string name, string displayName, object value)
        {
            Name        = name;
            DisplayName = displayName;
            _value      = value;
        }

        private string GetValueText()
        {
            // A null value exports as an empty string, so null cannot be told apart from an empty
            // text.
            if (_value != null)
            {
                return _value.ToString();
            }

            return string.Empty;
        }
    }
}
