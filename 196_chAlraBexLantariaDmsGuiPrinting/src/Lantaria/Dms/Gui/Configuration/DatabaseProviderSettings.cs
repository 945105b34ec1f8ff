/*
 * Groups two integer settings in a mutable struct; both default to zero.
 */
namespace Lantaria.Dms.Gui.Configuration
{
    internal struct DatabaseProviderSettings
    {
        public int ProviderType;

        public int LoggingLevel;
    }
}
