/*
 * Enumerates the separator choices for imports; the members take the default values zero through
 * three.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    enum ImportSeparator
    {
        Comma,
        Semicolon,
        Tab,
        Other
    }
}
