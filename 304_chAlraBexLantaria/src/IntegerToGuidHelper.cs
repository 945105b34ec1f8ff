using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// This class permits to convert integer to guid.
    /// The first part comes from root node and second is the integer.
    /// </summary>
    public static class IntegerToGuidHelper
    {
        /// <summary>
        /// Convert an integer to a guid.
        /// </summary>
        /// <param name="rootNodeName">The name of the root node</param>
        /// <param name="itemId">The item id.</param>
        /// <returns>The new guid.</returns>
        public static Guid ConvertToGuid(this string rootNodeName, long itemId)
        {
            // Check the case where we use the sensor id as int and doesn't need to convert it.
            if (itemId == 0)
            {
                // Item id 0 puts the name hash in both halves instead of eight zero bytes.
                return ConvertToGuid(rootNodeName);
            }

            // Layout: bytes 0–7 hold itemId in BitConverter byte order and bytes 8–15 the name
            // hash. On a little-endian machine, item 5 starts 05 00 00 00 00 00 00 00.
            byte[] result = new byte[16];
            byte[] rootIdBytes = GetRootNodeIdPart(rootNodeName);
            BitConverter.GetBytes(itemId).CopyTo(result, 0);
            rootIdBytes.CopyTo(result, 8);
            return new Guid(result);
        }

        /// <summary>
        /// Deprecated function to convert an integer to a guid.
        /// Upgrade the system to use <see cref="ConvertToGuid(string,long)"/>.
        /// </summary>
        /// <param name="rootId">The root id.</param>
        /// <param name="itemId">The item id.</param>
        /// <returns>The new guid.</returns>
        public static Guid DeprecatedConvertToGuid(long rootId, long itemId)
        {
            // Same layout, but bytes 8–15 hold rootId, so these guids differ from those of
            // ConvertToGuid for the same item.
            byte[] result = new byte[16];
            BitConverter.GetBytes(itemId).CopyTo(result, 0);
            BitConverter.GetBytes(rootId).CopyTo(result, 8);
            return new Guid(result);
        }

        /// <summary>
        /// Concatenates a known guid with a new guid.
        /// </summary>
        /// <param name="rootId">The root guid.</param>
        /// <param name="configurationNodeId">The configuration node id.</param>
        /// <returns>The new concatenated guid.</returns>
        public static Guid Concat(Guid rootId, long configurationNodeId)
        {
            // Check the case where we use the sensor id as int and doesn't need to convert it.
            if (configurationNodeId == 0)
            {
                return rootId;
            }

            // Keeps bytes 8–15 of rootId and overwrites bytes 0–7 with the node id.
            var bytes = rootId.ToByteArray();
            BitConverter.GetBytes(configurationNodeId).CopyTo(bytes, 0);
            return new Guid(bytes);
        }

        /// <summary>
        /// Retrieves the root Id from a nodeId that contains concatenated ids.
        /// </summary>
        /// <param name="guidId">The guid that contains concatenated ids.</param>
        /// <returns>The root id.</returns>
        public static int RetrieveRootId(Guid guidId)
        {
            // Reads only four bytes at offset 8. For the deprecated layout that is the low 32 bits
            // of rootId on a little-endian machine; for the name-based layout it is hash bytes.
            return BitConverter.ToInt32(guidId.ToByteArray(), 8);
        }

        /// <summary>
        /// Retrieves the local node id from a nodeId that contains concatenated ids.
        /// </summary>
        /// <param name="guidId">The guid that contains concatenated ids.</param>
        /// <returns>The local node id.</returns>
        public static int RetrieveNodeId(Guid guidId)
        {
            // Reads only bytes 0–3, so item ids outside the int range do not round-trip.
            return BitConverter.ToInt32(guidId.ToByteArray(), 0);
        }

        /// <summary>
        /// Convert an integer to a guid.
        /// </summary>
        /// <param name="rootNodeName">The name of the root node</param>
        /// <returns>The new guid.</returns>
        private static Guid ConvertToGuid(string rootNodeName)
        {
            byte[] result = new byte[16];
            byte[] rootIdBytes = GetRootNodeIdPart(rootNodeName);
            rootIdBytes.CopyTo(result, 0);
            rootIdBytes.CopyTo(result, 8);
            return new Guid(result);
        }

        /// <summary>
        /// Gets the 8 bytes root node id.
        /// </summary>
        /// <returns>The bytes.</returns>
        private static byte[] GetRootNodeIdPart(string rootNodeName)
        {
            using (SHA1 sha = SHA1.Create())
            {
                // Encoding.Default is UTF-8 on .NET 8. Changing the encoding or the hash changes
                // every derived guid.
                return sha.ComputeHash(Encoding.Default.GetBytes(rootNodeName)).SubArray(0, 8);
            }
        }
    }
}
