/*
 * Holds a busy flag and a wait message as properties stored through the Bindable base's GetValue
 * and SetValue. Showing sets the message before the flag. Hiding clears the message first, then
 * the flag.
 */
namespace ch.AlraBex.Lantaria.Wpf.Services;
public class WaitIndicatorService : Bindable, IWaitIndicatorService
{
    public WaitIndicatorService() => WaitMessage = string.Empty;
    #region Properties
    public bool IsBusy
    {
        get => GetValue<bool>();
        private set => SetValue(value);
    }
    public string WaitMessage
    {
        get => GetValue<string>()!;
        set => SetValue(value!);
    }
    #endregion
    #region PublicMethod
    public void HideWaitIndicator()
    {
        WaitMessage = string.Empty;
        IsBusy = false;
    }
    public void ShowWaitIndicator(string message)
    {
        WaitMessage = message;
        IsBusy = true;
    }
    #endregion
}
