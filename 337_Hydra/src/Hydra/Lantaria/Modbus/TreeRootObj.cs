namespace Hydra.Lantaria.Modbus
{
    /// <spec>
    ///     Holds the header and sentinel nodes of a tree.
    /// </spec>
    internal sealed class TreeRootObj
    {

        /// <summary>
        /// Both fields stay null until assigned.
        /// </summary>
        internal TreeNodeObj f_header;
        internal TreeNodeObj f_nil;

    }
}
