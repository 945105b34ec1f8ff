namespace Calrito.Opc.Ua.Server
{
    /// <summary>
    /// How to handle duplicate nodes.
    /// </summary>
    public enum DuplicateNodeHandling
    {
        /// <summary>
        /// Report an error.
        /// </summary>
        ReportError = 0,

        /// <summary>
        /// Use the existing node.
        /// </summary>
        UseExistingNode,

        /// <summary>
        /// Overwrite the existing node.
        /// </summary>
        OverwriteNode
    }
}
