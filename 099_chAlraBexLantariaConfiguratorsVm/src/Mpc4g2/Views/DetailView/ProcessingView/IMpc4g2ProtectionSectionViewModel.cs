/*
 * Exposes a settable flag that marks the protection section as non-editable.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public interface IMpc4g2ProtectionSectionViewModel
{
    bool IsNonEditable { get; set; }
}
