namespace Hydra.Lantaria.Modbus
{
    /// <spec>
    ///     Tree node holding a colour flag, a key and its child links.
    /// </spec>
    internal sealed class TreeNodeObj
    {
        internal bool f_is_red;
        /// <summary>
        /// The key range is 0 to 65535.
        /// </summary>
        internal ushort f_key;

        /// <summary>
        /// Both child links stay null until assigned.
        /// </summary>
        internal TreeNodeObj f_left   = null;
        internal TreeNodeObj f_right  = null;

    }
}
