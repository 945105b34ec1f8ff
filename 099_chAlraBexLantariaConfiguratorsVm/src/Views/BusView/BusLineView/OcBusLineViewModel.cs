using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.BusView.BusLineView;

public class OcBusLineViewModel : LantariaViewModel, ICustomDialogViewModel
{
	public bool? DialogResult
	{
		get
		{
			return GetValue<bool?>("DialogResult");
		}
		set
		{
			SetValue(value, "DialogResult");
		}
	}

	public OcBusLineViewModel(SystemBusUsage systemBusUsage, IDialogService dialogService, bool isMonitoringOnlyMode)
	{
	}
}
