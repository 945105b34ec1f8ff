using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Store and query the address model for ProfiSafe registers
    /// </summary>
    internal class DmsXmsiProfiSafeAddressModel : IDmsXmsiProfiSafeAddressModel
    {
        /// <summary>
        /// Maps each permitted ProfiSafe register address to the only size in bytes allowed at that
        /// address.
        /// </summary>
        private readonly Dictionary<int, int> m_profisafeAddressMap;


        public DmsXmsiProfiSafeAddressModel()
        {
            m_profisafeAddressMap = new Dictionary<int, int>();
            CreateAddressMap();
        }

        /// <summary>
        /// Determines whether the given register address is a valid profisafe address.
        /// </summary>
        /// <param name="registerAddress">The register address.</param>
        /// <param name="registerSize">Size in byte.</param>
        /// <returns>
        /// 	<c>true</c> if [is register valid] [the specified register address]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRegisterValid(int registerAddress, int registerSize)
        {
            int selectSize;
            // An address that is not in the map is invalid, and so is a known address used with
            // any other size.
            if (m_profisafeAddressMap.TryGetValue(registerAddress, out selectSize))
            {
                if (selectSize != registerSize)
                    return false;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Bytes 0 to 3 take single-byte registers and bytes 4 to 11 take two-byte registers at
        /// even addresses, which covers the 12-byte ProfiSafe slot.
        /// </summary>
        private void CreateAddressMap()
        {
            m_profisafeAddressMap.Clear();
            m_profisafeAddressMap.Add(0, 1);
            m_profisafeAddressMap.Add(1, 1);
            m_profisafeAddressMap.Add(2, 1);
            m_profisafeAddressMap.Add(3, 1);
            m_profisafeAddressMap.Add(4, 2);
            m_profisafeAddressMap.Add(6, 2);
            m_profisafeAddressMap.Add(8, 2);
            m_profisafeAddressMap.Add(10, 2);
        }
    }
}
