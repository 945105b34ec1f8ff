using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Communication.Declarations
{
	[ServiceContract]
	public interface IMainService : IService
	{
		[OperationContract]
		void Hello();
	}
}
