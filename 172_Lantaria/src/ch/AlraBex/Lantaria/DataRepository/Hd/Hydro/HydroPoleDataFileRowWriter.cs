namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using System;
    using System.IO;

    /// <summary>Hd Hydro Pole data file row writer</summary>
    public static class HydroPoleDataFileRowWriter
    {
        /// <summary>Serializes the specified row.</summary>
        /// <param name="binaryWriter">The binary writer.</param>
        /// <param name="timeStamp">The time stamp.</param>
        /// <param name="hasSpeed">if set to <c>true</c> the row has speed data.</param>
        /// <param name="speed">The speed.</param>
        /// <param name="flags">The data flags.</param>
        /// <param name="amplitude">The amplitude.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="poleNumber">The pole number.</param>
        /// <param name="severityLevel">The severity level.</param>
        /// <param name="rotationDirection">The rotation direction.</param>
        /// <returns>
        ///     The number of bytes that were written into the file. A result of 0 typically indicates that
        ///     <paramref name="binaryWriter" /> has been closed.
        /// </returns>
        public static int Serialize(
            BinaryWriter binaryWriter,
            DateTime timeStamp,
            bool hasSpeed,
            float speed,
            uint flags,
            float amplitude,
            float angle,
            int poleNumber,
            byte severityLevel,
            byte rotationDirection)
        {
            // The shared static part of the row comes first; amplitude, angle and pole number are
            // appended in exactly the order the parser reads them.
            HydroStaticDataFileRowWriter.Serialize(
                binaryWriter,
                timeStamp,
                hasSpeed,
                speed,
                flags,
                severityLevel,
                rotationDirection);
            binaryWriter.Write(amplitude);
            binaryWriter.Write(angle);
            binaryWriter.Write(poleNumber);

            // The fixed row size is returned rather than a count of bytes written, so callers rely
            // on the fields adding up to RowSize.
            return HydroPoleDataFile.RowSize;
        }
    }
}
