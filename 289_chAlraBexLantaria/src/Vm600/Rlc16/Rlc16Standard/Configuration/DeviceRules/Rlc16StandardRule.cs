/*
 * Adds nothing to the Rlc16 rule base except passing it the standard device node type through the
 * constructor.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.DeviceRules;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Rlc16Standard.Configuration.DeviceRules
{
    internal class Rlc16StandardRule : Rlc16Rule
    {
        #region Constructor
        public Rlc16StandardRule() : base(Rlc16ConfigurationNodeTypeProvider.Rlc16StandardDevice) { }
        #endregion
    }
}
