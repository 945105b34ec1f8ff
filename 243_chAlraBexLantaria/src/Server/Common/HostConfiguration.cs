/*
 * Describes the host as a persisted element with no stored properties; its host name and version
 * are read live on every access.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class HostConfiguration : IDefinedObject
    {
        /// <summary>
        /// The empty property list leaves the engine nothing to read or write beyond creating the
        /// instance.
        /// </summary>
        public static PersistedElementDefinition<HostConfiguration> PersistanceDefinition =
            new PersistedElementDefinition<HostConfiguration>(
               "Host configuration",
                new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<HostConfiguration>[] { },
                () => new HostConfiguration());

        public IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public string Hostname
        {
            get
            {
                // Read on each access, so a renamed machine is reported without creating a new
                // object.
                return System.Environment.MachineName;
            }
        }

        /// <summary>
        /// Taken from LantariaEnvironment on each read, not cached here.
        /// </summary>
        public string Version
        {
            get
            {                
                return LantariaEnvironment.Instance.InformationalVersion;
            }
        }

        public HostConfiguration ()
        {

        }

    }
}
