/*
 * Base for view models that must react when updated device states arrive; each subclass decides
 * how a state change is shown.
 */
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SystemSignature.Views
{
    public abstract class DeviceSignatureViewModel : LantariaViewModel
    {
        public abstract void HandleStatesUpdated(IDeviceStates deviceStatus);
    }
}
