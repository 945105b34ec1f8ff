using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog;

public class LibraryInformationViewModel : LantariaViewModel
{
    public LibraryInformationViewModel(JSonLibraryInformation detail)
    {
        Detail = detail;
    }

    public string PackageName => Detail.PackageName;

    public string PackageVersion => Detail.PackageVersion;

    public JSonLibraryInformation Detail { get; }
}
