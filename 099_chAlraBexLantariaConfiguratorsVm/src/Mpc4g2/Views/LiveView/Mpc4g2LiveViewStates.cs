namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView
{
    /// <summary>
    /// The live states a module status control is given, beside its device and status. The module
    /// status controls only hand it on to their view models; no code in the sources reads a member
    /// of it, so it declares none.
    /// </summary>
    public class Mpc4g2LiveViewStates : Bindable
    {
    }
}
