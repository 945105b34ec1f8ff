using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Wpf.Structure;

public abstract partial class LantariaViewModel
{
    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        RaisePropertyChanged(propertyName);
    }
}
