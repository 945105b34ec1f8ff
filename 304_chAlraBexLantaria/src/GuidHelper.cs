using System;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// The helper class for Guids.
    /// </summary>
    public static class GuidHelper
    {
        /// <summary>
        /// Merges two guid.
        /// </summary>
        /// <param name="guid1">The main guid.</param>
        /// <param name="guid2">The second guid.</param>
        /// <returns>Merged guid.</returns>
        public static Guid MergeGuid(this Guid guid1, Guid guid2)
        {
            // Byte-wise XOR: argument order does not matter, merging a guid with itself gives
            // Guid.Empty, and merging the result with guid2 again gives back guid1.
            byte[] result = new byte[16];
            byte[] guid1Bytes = guid1.ToByteArray();
            byte[] guid2Bytes = guid2.ToByteArray();
            for (int i = 0; i < 16; i++)
            {
                result[i] = (byte)(guid1Bytes[i] ^ guid2Bytes[i]);
            }

            return new Guid(result);
        }
    }
}
