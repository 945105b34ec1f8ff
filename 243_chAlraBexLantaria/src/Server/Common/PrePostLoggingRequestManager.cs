/*
 * Tracks pre/post logging requests and keeps the server driver's minimum update rate at the
 * smallest data rate among requests still open. Each request goes into a shared, locked list. It
 * raises the pre-buffered-data event when pre logging is asked for and supported, and is disposed
 * at once unless it still awaits post logging. Disposal, whether direct or through the returned
 * token, removes the request from the list and recomputes the rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Server.Common
{
  internal class PrePostLoggingRequestManager
  {
    public event EventHandler<PrePostLoggingRequestManager, PreLoggingRequestEventArgs> PreBufferedDataRequested;

    public bool SupportPreLogging { get; }

    public bool SupportPostLogging { get; }

    private readonly IServerDriver _serverDriver;
    /// <summary>
    /// Guarded by locking the list itself, since both HandleRequest and the Treated handler change
    /// it.
    /// </summary>
    private readonly List<PrePostLoggingRequest> _ongoingRequest = new List<PrePostLoggingRequest>();
    public PrePostLoggingRequestManager(bool supportPreLogging, bool supportPostLogging, IServerDriver serverDriver)
    {
      _serverDriver = serverDriver ?? throw new ArgumentNullException(nameof(serverDriver));
      SupportPreLogging = supportPreLogging;
      SupportPostLogging = supportPostLogging;
    }

    public IPrePostLoggingRequestToken HandleRequest(PrePostLoggingInformation prePostLoggingInformation)
    {
      var request = new PrePostLoggingRequest(prePostLoggingInformation);
      request.Treated += OnRequestTreated;
      lock (_ongoingRequest)
        _ongoingRequest.Add(request);

      if ((SupportPostLogging && prePostLoggingInformation.DoPostLogging) || (SupportPreLogging && prePostLoggingInformation.DoPreLogging))
      {
        if (SupportPostLogging && prePostLoggingInformation.DoPostLogging)
        {
          // Minimum over every open request, e.g. open rates of 100 ms and 50 ms give 50 ms.
          lock (_ongoingRequest)
            _serverDriver.AdaptMinimumUpdateRate(_ongoingRequest.Min(r=>r.PrePostLoggingInformation.DataRate));
        }
        if (SupportPreLogging && prePostLoggingInformation.DoPreLogging)
        {
          try
          {
            PreBufferedDataRequested?.Invoke(this, new PreLoggingRequestEventArgs(prePostLoggingInformation.DataRate, prePostLoggingInformation.DataEntities, prePostLoggingInformation.PreLoggingDuration, prePostLoggingInformation.PreLoggingRequestIdentifier));
          }
          catch (Exception exception)
          {
            // A throwing handler disposes the request, so a failed pre logging start does not stay
            // registered or hold the rate down.
            _logger.Error(exception, "Unable to start pre logging ({0}).", _serverDriver.ProviderName);
            request.Dispose();
          }
        }

        // Pre-only requests finish once the event is raised; disposing again after the catch does
        // nothing because Dispose runs once.
        if (prePostLoggingInformation.DoPreLogging && !prePostLoggingInformation.DoPostLogging)
          request.Dispose();
      }
      else
      {
        // Nothing supported was asked for, so the returned token is already disposed.
        request.Dispose();
      }

      return request.Token;
    }

    private void OnRequestTreated(PrePostLoggingRequest sender, EventArgs args)
    {
      lock (_ongoingRequest)
      {
        _ongoingRequest.Remove(sender); 
        // With no open requests the rate falls back to TimeSpan.Zero; removing the 50 ms request
        // from the example above leaves 100 ms.
        _serverDriver.AdaptMinimumUpdateRate(_ongoingRequest.Any() ? _ongoingRequest.Min(r=>r.PrePostLoggingInformation.DataRate) : TimeSpan.Zero);
      }
    }

    /// <summary>
    /// Ties one request to its token: the token reporting treatment disposes the request, which
    /// raises Treated toward the manager.
    /// </summary>
    private class PrePostLoggingRequest : IDisposable
    {
      public PrePostLoggingInformation PrePostLoggingInformation { get; }
      public ServerDriverPrePostLoggingRequestToken Token { get; } = new ServerDriverPrePostLoggingRequestToken();
      private bool _isDisposed;

      public event EventHandler<PrePostLoggingRequest, EventArgs> Treated;

      public PrePostLoggingRequest(PrePostLoggingInformation prePostLoggingInformation)
      {
        PrePostLoggingInformation = prePostLoggingInformation ?? throw new ArgumentNullException(nameof(prePostLoggingInformation));
        Token.LoggingRequestedTreated += OnTokenLoggingRequestedTreated;
      }

      public void Dispose()
      {
        if (!_isDisposed)
        {
          // Set first so repeated or re-entrant calls, from the token or from HandleRequest, do
          // nothing.
          _isDisposed = true;
          Token.LoggingRequestedTreated -= OnTokenLoggingRequestedTreated;
          Token.Dispose();
          Treated?.Invoke(this, EventArgs.Empty);
        }
      }

      private void OnTokenLoggingRequestedTreated(IPrePostLoggingRequestToken sender, EventArgs args)
      {
        Dispose();
      }
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PrePostLoggingRequestManager));
  }
}
