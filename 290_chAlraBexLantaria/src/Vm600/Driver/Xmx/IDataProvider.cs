using ch.AlraBex.Lantaria.Vm600.Core.XnpService;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
	public interface IDataProvider
	{
		GetDataResponse GetData(GetDataRequest request);
	}
}
