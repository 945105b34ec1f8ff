using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.CopyPaste
{
    public class Mpc4g2DevicePostCopyAction : IPostCopyAction
    {
        public void ExecuteAction(ICopyableObject copiedObject)
        {
            if (copiedObject is not Mpc4g2Device copiedDevice)
            {
                return;
            }

            foreach (var point in copiedDevice.FindAllChildrenOfType<IPoint>(false))
            {
                point.AssociatedMachineryNode = null;
            }
        }
    }
}
