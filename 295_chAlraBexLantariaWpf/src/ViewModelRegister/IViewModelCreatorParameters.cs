namespace ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

public interface IViewModelCreatorParameters
{
}
