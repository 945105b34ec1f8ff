using System;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.WCF.Server
{
	public abstract class Service<TCallback> : IDisposable where TCallback : class
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("Service");

		protected Service()
		{
			Callback = OperationContext.Current?.GetCallbackChannel<TCallback>();
		}

		public TCallback Callback { get; }

		public Type ServiceType => GetType();

		public bool ExecuteCallbackSafely(string serviceMethodName, Action methodToExecute, bool retry = true, bool throwIfFail = false)
		{
			try
			{
				_logger.Debug("Executing callback : " + ServiceType.Name + "." + serviceMethodName);
				try
				{
					methodToExecute();
					return true;
				}
				catch (Exception ex) when (retry && !(ex is CommunicationObjectAbortedException) && !(ex is ObjectDisposedException))
				{
					_logger.Information(ex, "Executing callback : " + ServiceType.Name + "." + serviceMethodName + " retry after error");
					methodToExecute();
					return true;
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Executing callback error : " + ServiceType.Name + "." + serviceMethodName);
				if (throwIfFail)
				{
					throw new FaultException(ex.Message);
				}
				return false;
			}
			finally
			{
				_logger.Debug("Finishing callback : " + ServiceType.Name + "." + serviceMethodName);
			}
		}

		public virtual void Dispose()
		{
		}
	}
}
