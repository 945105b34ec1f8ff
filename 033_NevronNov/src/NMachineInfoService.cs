using System;
using System.Net.NetworkInformation;

namespace Nevron.Nov
{
    /// <summary>
    /// NMachineInfoService is an abstract class that defines a service that provides some information about the machine.
    /// </summary>
    public abstract class NMachineInfoService
    {
        #region Internal Methods
        /// <summary>
        /// Gets the machine ID machine (as a 32-bit unsigned integer).
        /// </summary>
        /// <param name="systemDriveSerialNumber">the system drive serial number.</param>
        /// <param name="processorName">the processor name.</param>
        /// <param name="machineName">the machine name.</param>
        /// <param name="mainMacAddress">the main MAC address.</param>
        /// <returns>the current machine id.</returns>
        internal uint GetMachineId(string systemDriveSerialNumber, string processorName, string machineName, string mainMacAddress)
        {
            // Packs four one-byte checksums into one value, the drive serial in the highest byte
            // and the MAC address in the lowest. A null argument throws in Serialize.
            return (uint)Serialize(systemDriveSerialNumber) << 24 |
                        (uint)Serialize(processorName) << 16 |
                        (uint)Serialize(machineName) << 8 |
                        Serialize(mainMacAddress);
        }
        
        internal uint GetGuidId(System.Guid guid)
        {
            byte[] aa_guid = guid.ToByteArray();
            // One checksum byte per 4-byte slice of the 16 GUID bytes, with bytes 0 to 3 in the
            // top byte.
            return (uint)Serialize(aa_guid, 0, 4) << 24 |
                        (uint)Serialize(aa_guid, 4, 4) << 16 |
                        (uint)Serialize(aa_guid, 8, 4) << 8 |
                        Serialize(aa_guid, 12, 4);
        }

        /// <summary>
        /// Sum of the UTF-16 code units modulo 256; for example "AB" gives 65 + 66 = 131. An empty
        /// string gives 0, and reordered characters give the same value.
        /// </summary>
        private static byte Serialize(string data)
        {
            int len = data.Length;
            uint ret_val = 0;
            for (int i = 0; i < len; i++)
            {
                ret_val += data[i];
            }
            return (byte)(ret_val % 256);
        }
        /// <summary>
        /// Same checksum over bytes start to start + count - 1; for example bytes 1, 2, 3, 250 sum
        /// to 256 and give 0.
        /// </summary>
        private static byte Serialize(byte[] data, int start, int count)
        {
            int end = start + count - 1;
            uint b = 0;
            for (int i = start; i <= end; i++)
            {
                b += data[i];
            }
            return (byte)(b % 256);
        }
        #endregion

        #region Protected Constructor
        internal abstract bool GetMachineInfo(out uint machineId, out int errorCode);
        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected NMachineInfoService()
        {
        }
        #endregion
    }
}
