/*
 * Pairs a configuration identifier with its configuration in one mutable holder; the parameterless
 * constructor leaves both properties null until they are assigned.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public class LantariaConfigurationContainer
    {
        public LantariaConfigurationIdentifier Identifier { get; set; }

        public LantariaConfiguration Configuration { get; set; }

        public LantariaConfigurationContainer()
        {
        }

        public LantariaConfigurationContainer(LantariaConfigurationIdentifier identifier, LantariaConfiguration configuration)
        {
            Identifier = identifier;
            Configuration = configuration;
        }
    }
}
