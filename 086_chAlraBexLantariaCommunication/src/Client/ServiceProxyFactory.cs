using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Declarations;

namespace ch.AlraBex.Lantaria.Communication.Client
{
	/// <summary>
	/// Factory to create specific ServiceProxies instances.
	/// </summary>
	public class ServiceProxyFactory
    {
        /// <summary>
        /// There is one builder per contract type; registering the same type again replaces the
        /// earlier builder.
        /// </summary>
        private readonly Dictionary<Type, Func<ServiceConnection, CancellationToken, IService>> _delegates 
            = new Dictionary<Type, Func<ServiceConnection, CancellationToken, IService>>();

        private ServiceProxyFactory()
        {
        }

        /// <summary>
        /// Register builder methods of IServiceProxy objects.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="builderDelegate"></param>
        public void RegisterServiceProxyBuilder(Type type, Func<ServiceConnection, CancellationToken, IServiceProxy> builderDelegate)
        {
            // The cast works because delegate return types are covariant for reference types, so a
            // builder returning IServiceProxy can be viewed as one returning IService.
            _delegates[type] = builderDelegate;
        }

		/// <summary>
		/// Create instance of specified service proxy type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="serviceConnection">The <see cref="ServiceConnection"/> via which the service proxy created will communicate with the remote service.</param>
		/// <param name="token"><see cref="CancellationToken"/> to allow for co-operative cancellation of the service proxy creation step (e.g. if the host that created the service proxy is shutting down).</param>
		public ServiceProxy<T> BuildServiceProxy<T>(ServiceConnection serviceConnection, CancellationToken token) where T: class, IService
        {
	        // An unregistered type throws KeyNotFoundException. A builder returning a proxy for
	        // another contract throws InvalidCastException.
	        return (ServiceProxy<T>)_delegates[typeof(T)](serviceConnection, token);
        }

        /// <summary>
        /// Get factory instance.
        /// </summary>
        public static ServiceProxyFactory Instance { get; } = new ServiceProxyFactory();
    }
}
