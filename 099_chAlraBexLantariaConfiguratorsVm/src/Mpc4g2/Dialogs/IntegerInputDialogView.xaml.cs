namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs;

public partial class IntegerInputDialogView
{
    public IntegerInputDialogView()
    {
        InitializeComponent();
    }
}
