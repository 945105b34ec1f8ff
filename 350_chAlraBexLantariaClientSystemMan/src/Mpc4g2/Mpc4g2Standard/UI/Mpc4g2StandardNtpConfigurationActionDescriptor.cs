/*
 * Offers the "NTP configuration" action and turns a selection of nodes into one
 * Mpc4g2StandardNtpConfigurationAction covering all of them.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Mpc4g2Standard.UI
{
    internal class Mpc4g2StandardNtpConfigurationActionDescriptor : NtpConfigurationActionDescriptor
    {
        #region Construction and destruction

        public Mpc4g2StandardNtpConfigurationActionDescriptor()
            : base("NTP configuration")
        {
        }

        #endregion

        #region Methods

        protected override Vm.Actions.NtpConfiguration.NtpConfigurationAction CreateAction(IEnumerable<ISystemManagerNode> nodes)
        {
            // ToArray copies the selection, so the action keeps a fixed list even if the source
            // sequence changes later; no type check happens here.
            return new Mpc4g2StandardNtpConfigurationAction(nodes.ToArray());
        }

        #endregion
    }
}
