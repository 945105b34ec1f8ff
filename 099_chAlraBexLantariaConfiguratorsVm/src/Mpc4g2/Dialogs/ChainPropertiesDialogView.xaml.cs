namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs;

public partial class ChainPropertiesDialogView
{
    public ChainPropertiesDialogView()
    {
        InitializeComponent();
    }
}
