/*
 * Declares the three display texts that every systems browser tree node, whether rack or device,
 * must supply.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Wpf.Devices.Controls.SystemsBrowser
{
    public abstract class SystemsBrowserNodeViewModel : LantariaViewModel
    {
        #region properties
        public abstract string Name { get; }

        public abstract string NetworkLocation { get; }

        public abstract string SerialNumber { get; }

        #endregion
    }
}
