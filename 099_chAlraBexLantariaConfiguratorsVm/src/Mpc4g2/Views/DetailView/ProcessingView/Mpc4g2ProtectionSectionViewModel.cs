/*
 * Base for protection-section view models. It holds the IsNonEditable flag, which derived
 * constructors set from their creator parameters.
 */
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.ProcessingView;

public abstract class Mpc4g2ProtectionSectionViewModel : LantariaViewModel, IMpc4g2ProtectionSectionViewModel
{
    #region Public properties

    public bool IsNonEditable
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    #endregion

    protected Mpc4g2ProtectionSectionViewModel(bool isNonEditable)
    {
        IsNonEditable = isNonEditable;
    }
}
