/*
 * Configuration exception that always carries the fixed resource message for an invalid hash, so
 * it is thrown without arguments.
 */
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Exceptions
{
    public class InvalidConfigurationHashException : InvalidConfigurationException
    {
        public InvalidConfigurationHashException()
            : base(Properties.Resources.InvalidConfigurationHash)
        { }
    }
}
