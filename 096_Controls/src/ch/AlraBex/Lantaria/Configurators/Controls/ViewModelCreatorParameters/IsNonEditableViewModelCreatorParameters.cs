using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters
{
    public class IsNonEditableViewModelCreatorParameters : IViewModelCreatorParameters
    {
        public IsNonEditableViewModelCreatorParameters(bool isNonEditable)
        {
            IsNonEditable = isNonEditable;
        }

        public bool IsNonEditable { get; }
    }
}
