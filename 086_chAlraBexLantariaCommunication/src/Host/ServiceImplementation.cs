using Grpc.Core.Interceptors;

namespace ch.AlraBex.Lantaria.Communication.Host
{
	public class ServiceImplementation
	{
		public ServiceImplementation(Type serviceType, Type implementationType, List<Interceptor> interceptors = null)
		{
			ServiceType = serviceType ?? throw new ArgumentNullException(nameof(serviceType));
			ImplementationType = implementationType ?? throw new ArgumentNullException(nameof(implementationType));
			Interceptors = interceptors ?? new List<Interceptor>();
		}

		public Type ServiceType { get; }

		public Type ImplementationType { get; }

		public List<Interceptor> Interceptors { get; }
	}
}
