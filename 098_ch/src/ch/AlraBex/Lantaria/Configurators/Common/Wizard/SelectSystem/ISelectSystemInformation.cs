/*
 * Holds the hardware device chosen in a system selection step, readable and settable.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem
{
    public interface ISelectSystemInformation
    {
        HardwareDevice SelectedHardwareDevice { get; set; }
    }
}
