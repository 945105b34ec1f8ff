/*
 * Defines a three-way answer for overwrite prompts and a major/minor version pair.
 */
namespace LantariaConfigurator
{
    internal enum OverwriteResult
    {
        Yes,
        No,
        Cancel
    }

    internal struct ChannelVersion
    {
        public int MajorVersion;
        public int MinorVersion;
    }
}
