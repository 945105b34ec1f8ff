using System;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.Firmware
{
    /// <summary>
    ///     Represent flash file for mpc4g2 devices
    /// </summary>
    public class Mpc4g2DeviceFirmware
    {
        #region Private constants

        /// <summary>
        /// header version offset
        /// </summary>
        private const int HEADER_VERSION_OFFSET = 0;
        /// <summary>
        /// Module type or firmware use offset
        /// </summary>
        private const int MODULE_TYPE_OFFSET = 8;
        /// <summary>
        /// Pnr length offset
        /// </summary>
        private const int PNR_LENGTH_OFFSET = 12;
        /// <summary>
        /// Pnr offset
        /// </summary>
        private const int PNR_OFFSET = 16; 
        #endregion

        #region Public properties

        /// <summary>
        /// Firmware as buffer
        /// </summary>
        public Byte[] Firmware { get; }

        /// <summary>
        /// Header version of file
        /// </summary>
        public UInt32 HeaderVersion { get; }

        /// <summary>
        /// device type of file
        /// </summary>
        public Mpc4g2DeviceType DeviceType { get; }

        /// <summary>
        /// Package number revision
        /// </summary>
        public String Pnr { get; }

        /// <summary>
        /// client compatibility information
        /// </summary>
        public String CompatibilityInformation { get; }
        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="Mpc4g2DeviceFirmware" /> class.
        /// </summary>
        public Mpc4g2DeviceFirmware(String firmwareFileName)
        {
            // Checking first lets a missing file report its name through FileNotFoundException.
            if (!File.Exists(firmwareFileName))
            {
                throw new FileNotFoundException(@"FileMissingMessage", firmwareFileName);
            }
            using (SafeFinalizerFileStream stream = new SafeFinalizerFileStream(firmwareFileName, FileMode.Open, FileAccess.Read))
            {
                // The whole file is kept in memory, so Firmware holds the complete flash image.
                Firmware = new Byte[stream.Length];
                stream.Read(Firmware, 0, (Int32)stream.Length);

                // Header fields are little-endian on the usual platforms, since BitConverter
                // follows machine byte order.
                HeaderVersion = BitConverter.ToUInt32(Firmware, HEADER_VERSION_OFFSET);
                DeviceType = (Mpc4g2DeviceType)BitConverter.ToUInt32(Firmware, MODULE_TYPE_OFFSET);
                // The part number is a length-prefixed UTF-8 string starting at byte 16; a 5-byte
                // Pnr ends at byte 21.
                Int32 pnrLength = (int) BitConverter.ToUInt32(Firmware, PNR_LENGTH_OFFSET);
                Pnr = Encoding.UTF8.GetString(Firmware, PNR_OFFSET, pnrLength);
                // The compatibility block follows the part number directly: with a 5-byte Pnr its
                // 4-byte length sits at offset 21 and its text starts at 25.
                Int32 compatibilityInformationOffset = pnrLength + PNR_OFFSET;
                Int32 compatibilityInformationLength = (Int32)BitConverter.ToUInt32(Firmware, compatibilityInformationOffset);
                CompatibilityInformation = Encoding.UTF8.GetString(Firmware, compatibilityInformationOffset + sizeof(UInt32), compatibilityInformationLength);
            }
        } 
        #endregion
    }
}
