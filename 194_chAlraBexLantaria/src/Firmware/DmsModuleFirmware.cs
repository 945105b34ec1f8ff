/*
 * Loads a DMS module firmware file fully into memory and parses its header. The header version and
 * module type sit at fixed offsets, followed by a length-prefixed UTF-8 part number at 0x10 and
 * then directly by a length-prefixed UTF-8 compatibility string. All parsing happens once in the
 * constructor, and the properties are read-only afterwards.
 */
using System;
using System.IO;
using System.Text;

namespace ch.AlraBex.Lantaria.Firmware
{
    /// <summary>Wrapper class around a DMS Module firmware.</summary>
    public class DmsModuleFirmware
    {

        private const int HEADER_VERSION_OFFSET = 0x00;
        private const int MODULE_TYPE_OFFSET = 0x08;
        private const int PNR_LENGTH_OFFSET = 0x0C;
        private const int PNR_OFFSET = 0x10;

        public byte[] Firmware { get; }

        public uint HeaderVersion { get; }
        public DmsModuleType ModuleType { get; }
        public string Pnr { get; }
        public string CompatibilityInformation { get; }


        public DmsModuleFirmware(string firmwareFileName)
        {
            if (!File.Exists(firmwareFileName))
                throw new FileNotFoundException("DMS Module firmware file path not found.", firmwareFileName);

            using (var fileStream = new FileStream(firmwareFileName, FileMode.Open, FileAccess.Read))
            {
                Firmware = new byte[fileStream.Length];
                // A single Read may return fewer bytes than asked, so reading continues until the
                // array is full.
                int totalRead = 0;
                while (totalRead < Firmware.Length)
                {
                    int read = fileStream.Read(Firmware, totalRead, Firmware.Length - totalRead);
                    if (read == 0)
                        throw new EndOfStreamException("DMS Module firmware file ended unexpectedly.");
                    totalRead += read;
                }

                // BitConverter reads in the machine's byte order; a file too short for a field
                // makes BitConverter or GetString throw.
                HeaderVersion = BitConverter.ToUInt32(Firmware, HEADER_VERSION_OFFSET);
                ModuleType = (DmsModuleType)BitConverter.ToUInt32(Firmware, MODULE_TYPE_OFFSET);

                int pnrLength = (int)BitConverter.ToUInt32(Firmware, PNR_LENGTH_OFFSET);
                Pnr = Encoding.UTF8.GetString(Firmware, PNR_OFFSET, pnrLength);

                // The second length sits right after the part number text; for example, with
                // pnrLength 12 it is read at offset 28, and the compatibility text starts at 32.
                int compatibilityInformationLength = (int)BitConverter.ToUInt32(Firmware, pnrLength + PNR_OFFSET);
                CompatibilityInformation = Encoding.UTF8.GetString(Firmware, pnrLength + PNR_OFFSET + 4, compatibilityInformationLength);
            }
        }
    }
}
