namespace Gartedor.ImageProcessing
{
    /// <summary>
    /// A node of the linked list.
    /// </summary>
    internal sealed class BoundaryProcessingNode
    {
        internal bool IsWest;
        /// <summary>
        /// Unsigned 16-bit, so column indices range 0 to 65535.
        /// </summary>
        internal ushort ColIndex;
        internal BoundaryProcessingNode NextWest;
        internal BoundaryProcessingNode NextEast;
    }

    /// <summary>
    /// Representation of the linked list.
    /// </summary>
    internal sealed class BoundaryProcessingRow
    {
        /// <summary>
        /// First and Last are the two ends of one row's node chain.
        /// </summary>
        internal BoundaryProcessingNode First;
        internal BoundaryProcessingNode Last;
    }
}
