/*
 * Base for gRPC services that wraps each server method so failures reach the client as
 * RpcException with a fitting status code. Each wrapper logs entry and exit at debug level and
 * rethrows an RpcException unchanged. It maps cancellation to Cancelled, argument errors to
 * InvalidArgument, NotImplementedException and NotSupportedException to Unimplemented,
 * LicenseException to PermissionDenied and anything else to Unknown. Only the exception message
 * goes to the client. ExecuteCallbackSafely covers calls back to clients, can retry once and
 * reports failure as false.
 */
using Grpc.Core;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.Threading;
namespace ch.AlraBex.Lantaria.Communication;

public abstract class Service : IService
{

    /// <summary>
    /// One static logger shared by every derived service; ServiceType puts the concrete service
    /// name in each message.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Service));

    public void ExecuteServerMethodSafely(string serviceMethodName, Action methodToExecute)
    {
        try
        {
            _logger.Debug($"Executing {ServiceType.Name}.{serviceMethodName}");
            methodToExecute();
        }
        catch (RpcException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw;
        }
        catch (OperationCanceledException Ex)
        {
            _logger.Debug(Ex, $"Ending call {ServiceType.Name}.{serviceMethodName}");
            throw new RpcException(new Status(StatusCode.Cancelled, Ex.Message));
        }
        catch (ArgumentNullException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (ArgumentException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (NotImplementedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (NotSupportedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (LicenseException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.PermissionDenied, Ex.Message));
        }
        catch (InvalidOperationException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.FailedPrecondition, Ex.Message));
        }
        catch (Exception Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unknown, Ex.Message));
        }
        finally
        {
            _logger.Debug($"Ending call {ServiceType.Name}.{serviceMethodName}");
        }
    }

    /// <summary>
    /// Same mapping for a method with a result. The return sits inside the try, so the finally
    /// still logs the end.
    /// </summary>
    public T2 ExecuteServerMethodSafely<T2>(string serviceMethodName, Func<T2> methodToExecute)
    {
        try
        {
            _logger.Debug($"Executing {ServiceType.Name}/{serviceMethodName}");
            return methodToExecute();
        }
        catch (RpcException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw;
        }
        catch (OperationCanceledException Ex)
        {
            _logger.Debug(Ex, $"Ending call {ServiceType.Name}/{serviceMethodName}");
            throw new RpcException(new Status(StatusCode.Cancelled, Ex.Message));
        }
        catch (ArgumentNullException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (ArgumentException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (NotImplementedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (NotSupportedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (LicenseException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.PermissionDenied, Ex.Message));
        }
        catch (Exception Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unknown, Ex.Message));
        }
        finally
        {
            _logger.Debug($"Ending call {ServiceType.Name}/{serviceMethodName}");
        }
    }

    public void ExecuteServerMethodSafelyAsync(string serviceMethodName, Action methodToExecute)
    {
        try
        {
            _logger.Debug($"Executing {ServiceType.Name}AsynchronousCall.{serviceMethodName}");
            // The task from MonitoredTask.ExecuteTask is not awaited. Exceptions that surface only
            // through that task never reach these catches, and the end message is logged without
            // waiting for it.
            MonitoredTask.ExecuteTask(methodToExecute, ServiceType.Name + ".AsynchronousCall." + serviceMethodName);
        }
        catch (RpcException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw;
        }
        catch (OperationCanceledException Ex)
        {
            _logger.Debug(Ex, $"Ending call {ServiceType.Name}AsynchronousCall.{serviceMethodName}");
            throw new RpcException(new Status(StatusCode.Cancelled, Ex.Message));
        }
        catch (ArgumentNullException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (ArgumentException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.InvalidArgument, Ex.Message));
        }
        catch (NotImplementedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (NotSupportedException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unimplemented, Ex.Message));
        }
        catch (LicenseException Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.PermissionDenied, Ex.Message));
        }
        catch (Exception Ex)
        {
            LogError(serviceMethodName, Ex);
            throw new RpcException(new Status(StatusCode.Unknown, Ex.Message));
        }
        finally
        {
            _logger.Debug($"Ending call {ServiceType.Name}AsynchronousCall.{serviceMethodName}");
        }
    }

    /// <summary>
    /// Returns true once the callback succeeds. With retry on, a first failure is logged at
    /// information level and the callback runs once more. A second failure, or the first with retry
    /// off, is logged as an error. It then returns false, or throws RpcException with Unknown
    /// status when throwIfFail is set. Example: retry true, failing twice gives false.
    /// </summary>
    public bool ExecuteCallbackSafely(string serviceMethodName, Action methodToExecute, bool retry = true,
        bool throwIfFail = false)
    {
        try
        {
            _logger.Debug("Executing callback : " + ServiceType.Name + "." + serviceMethodName);

            try
            {
                methodToExecute();

                return true;
            }
            catch (Exception Ex)
            {
                if (retry)
                {
                    _logger.Information(Ex,
                        "Executing callback : " + ServiceType.Name + "." + serviceMethodName + " retry after error");
                    // An exception from this second run goes to the outer catch, not back here, so
                    // there is at most one retry.
                    methodToExecute();
                    return true;
                }

                throw;
            }
        }
        catch (Exception Ex)
        {
            _logger.Error(Ex,
                "Executing callback error : " + ServiceType.Name + "." + serviceMethodName);
            if (throwIfFail)
            {
                throw new RpcException(new Status(StatusCode.Unknown, Ex.Message), Ex.Message);
            }

            return false;
        }
        finally
        {
            _logger.Debug("Finishing callback : " + ServiceType.Name + "." + serviceMethodName);
        }
    }

    /// <summary>
    /// Does nothing here; derived services may override it to release their own resources.
    /// </summary>
    public virtual void Dispose()
    {
    }

    private void LogError(string serviceMethodName, Exception exception)
    {
        _logger.Error(exception, "Error in call " + ServiceType.Name + " -> " + serviceMethodName);
    }

    /// <summary>
    /// The runtime type, so log lines name the derived service rather than Service.
    /// </summary>
    public Type ServiceType => GetType();
}
