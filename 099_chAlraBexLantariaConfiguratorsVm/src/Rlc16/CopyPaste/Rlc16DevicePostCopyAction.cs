using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Rlc16.CopyPaste
{
    public class Rlc16DevicePostCopyAction : IPostCopyAction
    {
        public void ExecuteAction(ICopyableObject copiedObject)
        {
            if (!(copiedObject is Rlc16Device rlc16Device) || rlc16Device.Relays == null)
            {
                return;
            }

            foreach (Rlc16Relay relay in rlc16Device.Relays.ActiveElements.OfType<Rlc16Relay>())
            {
                if (relay.Input is Mpc4g2LogicalFunctionBooleanEntity)
                {
                    relay.Input = null;
                }
            }
        }
    }
}
