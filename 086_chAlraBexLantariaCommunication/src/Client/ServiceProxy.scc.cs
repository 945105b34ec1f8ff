using System;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Communication.Declarations;

namespace ch.AlraBex.Lantaria.Communication.Client
{
	public abstract partial class ServiceProxy<T> where T : class, IService
	{
		protected void ExecuteRemoteMethodSafely(Action<T> methodToExecute, [CallerMemberName] string serviceMethodName = null)
		{
			ExecuteRemoteMethodSafely(serviceMethodName, methodToExecute);
		}

		protected T2 ExecuteRemoteMethodSafely<T2>(Func<T, T2> funcToExecute, [CallerMemberName] string serviceMethodName = null)
		{
			return ExecuteRemoteMethodSafely(serviceMethodName, funcToExecute);
		}
	}
}
