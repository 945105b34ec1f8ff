using System;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>   Name of the contextual point. </summary>
    public class ContextualPointName
    {
        /// <summary>   The resources key. </summary>
        public const string RESOURCES_KEY = "ctxpointname";
        /// <summary>   Name of the name resources key. </summary>
        public const string NAME_RESOURCES_KEY = "name";
        /// <summary>   Name of the abbreviation resources key. </summary>
        public const string ABBREVIATION_RESOURCES_KEY = "abbr";

        /// <summary>
        /// Only the identifier is kept; the name and abbreviation are looked up again from the
        /// resources on every read rather than cached.
        /// </summary>
        private readonly Guid m_identifier;

        /// <summary>   Gets the name. </summary>
        /// <value> The name. </value>
        public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCES_KEY, m_identifier, NAME_RESOURCES_KEY));

        /// <summary>   Gets the abbreviation. </summary>
        /// <value> The abbreviation. </value>
        public string Abbreviation => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCES_KEY, m_identifier, ABBREVIATION_RESOURCES_KEY));

        /// <summary>   Initializes a new instance of the ContextualPointName class. </summary>
        /// <param name="identifier">   The identifier. </param>
        public ContextualPointName(Guid identifier)
        {
            m_identifier = identifier;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Returns the resource name, so the text shown follows the resource lookup for the
            // current identifier each time it is converted.
            return Name;
        }
    }
}
