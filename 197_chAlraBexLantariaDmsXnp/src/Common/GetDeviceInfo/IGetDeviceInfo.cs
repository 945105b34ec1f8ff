/*
 * Declares a contract for reading device information over an XNP socket and reporting
 * compatibility through an out parameter. One overload also takes a minimum compatible version as
 * an unsigned 32-bit value.
 */
using System;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo
{
    public interface IGetDeviceInfo
    {
        #region Methods

        void GetDeviceInformation(
            IXnpSocket tcpSocket,
            out CompatibilityResult compatibilityResult);

        void GetDeviceInformation(
            IXnpSocket tcpSocket,
            out CompatibilityResult compatibilityResult,
            UInt32 minCompatibleVersion);

        #endregion
    }
}
