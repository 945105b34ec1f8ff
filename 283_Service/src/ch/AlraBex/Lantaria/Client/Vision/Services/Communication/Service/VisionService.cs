/*
 * Exposes vision operations as service methods by forwarding each request to an injected provider.
 * Every operation method except Hello passes a name and a delegate to the inherited
 * ExecuteServerMethodSafely. Inside the delegate it takes one shared lock, unpacks the request
 * fields into provider arguments, and wraps any return value in a matching reply type. Because of
 * the lock, provider calls made through one instance never overlap, and this includes reads and
 * writes of the time range mode property.
 */
using System;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using ch.AlraBex.Lantaria.Communication;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Service;
public class VisionService : Lantaria.Communication.Service, IVisionService
{
    /// <summary>
    /// Shared by all instances; in this class it is only written to during Dispose.
    /// </summary>
    static private readonly Logger _logger = LoggerProvider.GetLogger("Vision.Service.Service.VisionService");

    private readonly IVisionServiceProvider _visionServiceProvider;

    /// <summary>
    /// Private to each instance, so it serializes only calls made through this object; another
    /// VisionService, or direct use of the same provider, is not held back by it.
    /// </summary>
    private readonly object _lock = new();

    /// <summary>
    /// Throws ArgumentNullException on a null provider, so every later method can call the provider
    /// without a null check.
    /// </summary>
    public VisionService(IVisionServiceProvider visionServiceProvider)
    {
        _visionServiceProvider = visionServiceProvider ?? throw new ArgumentNullException(nameof(visionServiceProvider));
    }

    /// <summary>
    /// Each method passes its own name as the first argument to ExecuteServerMethodSafely. Request
    /// fields are read inside the delegate, so a null request fails within the wrapper rather than
    /// before it is entered.
    /// </summary>
    public CreateNewProjectReply CreateNewProject(CreateNewProjectRequest request)
    {
        return ExecuteServerMethodSafely("CreateNewProject", () =>
        {
            // The provider call runs while the lock is held, so a slow provider call delays every
            // other method of this instance until it returns.
            lock (_lock)
            {
                return new CreateNewProjectReply(_visionServiceProvider.CreateNewProject(request.DataInterfaceIdentifiers, request.ProjectName));
            }
        });
    }

    public IsDataSourceConnectedReply IsDataSourceConnected(IsDataSourceConnectedRequest request)
    {
        return ExecuteServerMethodSafely("IsDataSourceConnected", () =>
        {
            lock (_lock)
            {
                return new IsDataSourceConnectedReply(_visionServiceProvider.IsDataSourceConnected(request.DataInterfaceIdentifier));
            }
        });
    }

    /// <summary>
    /// This method has no reply, so nothing from the provider call is returned to the caller.
    /// </summary>
    public void AddAndConnectDataSource(AddAndConnectDataSourceRequest request)
    {
        ExecuteServerMethodSafely("AddAndConnectDataSource", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.AddAndConnectDataSource(request.DataInterfaceIdentifier);
            }
        });
    }

    public GetActiveViewDocumentsReply GetActiveViewDocuments()
    {
        return ExecuteServerMethodSafely("GetActiveViewDocuments", () =>
        {
            lock (_lock)
            {
                return new GetActiveViewDocumentsReply(_visionServiceProvider.GetActiveViewDocuments());
            }
        });
    }

    public AddDocumentToActiveViewReply AddDocumentToActiveView(AddDocumentToActiveViewRequest request)
    {
        return ExecuteServerMethodSafely("AddDocumentToActiveView", () =>
        {
            lock (_lock)
            {
                return new AddDocumentToActiveViewReply(_visionServiceProvider.AddDocumentToActiveView(request.DocumentTypeSystemName, request.DocumentName));
            }
        });
    }

    public void RemoveDocumentFromActiveView(RemoveDocumentFromActiveViewRequest request)
    {
        ExecuteServerMethodSafely("RemoveDocumentFromActiveView", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.RemoveDocumentFromActiveView(request.DocumentId);
            }
        });
    }

    public void RemoveAllDocumentsFromActiveView()
    {
        ExecuteServerMethodSafely("RemoveAllDocumentsFromActiveView", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.RemoveAllDocumentsFromActiveView();
            }
        });
    }

    public void AddSeriesToDocument(AddSeriesToDocumentRequest request)
    {
        ExecuteServerMethodSafely("AddSeriesToDocument", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.AddSeriesToDocument(request.DocumentId, request.DataEntityIdentifier);
            }
        });
    }

    public void RemoveSeriesFromDocument(RemoveSeriesFromDocumentRequest request)
    {
        ExecuteServerMethodSafely("RemoveSeriesFromDocument", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.RemoveSeriesFromDocument(request.DocumentId, request.DataEntityIdentifier);
            }
        });
    }

    public void RemoveAllSeriesFromDocument(RemoveAllSeriesFromDocumentRequest request)
    {
        ExecuteServerMethodSafely("RemoveAllSeriesFromDocument", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.RemoveAllSeriesFromDocument(request.DocumentId);
            }
        });
    }

    /// <summary>
    /// This method does no checking of Duration or Interval and passes them to the provider in that
    /// order.
    /// </summary>
    public void SetTimeRangeLiveDataStandard(SetTimeRangeLiveDataStandardRequest request)
    {
        ExecuteServerMethodSafely("SetTimeRangeLiveDataStandard", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.SetTimeRangeLiveDataStandard(request.Duration, request.Interval);
            }
        });
    }

    /// <summary>
    /// The provider receives both durations first and then both intervals, with variable before
    /// other in each pair.
    /// </summary>
    public void SetTimeRangeLiveDataAdvanced(SetTimeRangeLiveDataAdvancedRequest request)
    {
        ExecuteServerMethodSafely("SetTimeRangeLiveDataAdvanced", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.SetTimeRangeLiveDataAdvanced(request.VariableDuration, request.OtherDuration, request.VariableInterval, request.OtherInterval);
            }
        });
    }

    public void SetTimeRangeHistoricalDataRelative(SetTimeRangeHistoricalDataRelativeRequest request)
    {
        ExecuteServerMethodSafely("SetTimeRangeHistoricalDataRelative", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.SetTimeRangeHistoricalDataRelative(request.Duration);
            }
        });
    }

    public void StartDataAcquisition()
    {
        ExecuteServerMethodSafely("StartDataAcquisition", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.StartDataAcquisition();
            }
        });
    }

    public void StopDataAcquisition()
    {
        ExecuteServerMethodSafely("StopDataAcquisition", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.StopDataAcquisition();
            }
        });
    }

    public void SetToolWindowVisibleState(SetToolWindowVisibleStateRequest request)
    {
        ExecuteServerMethodSafely("SetToolWindowVisibleState", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.SetToolWindowVisibleState(request.ToolWindowSystemName, request.VisibleState);
            }
        });
    }

    /// <summary>
    /// Reads the provider's TimeRangeMode property under the same lock as SetTimeRangeMode, so a
    /// read on this instance never interleaves with a write made through it.
    /// </summary>
    public GetTimeRangeModeReply GetTimeRangeMode()
    {
        return ExecuteServerMethodSafely("GetTimeRangeMode", () =>
        {
            lock (_lock)
            {
                return new GetTimeRangeModeReply(_visionServiceProvider.TimeRangeMode);
            }
        });
    }

    /// <summary>
    /// Assigns the property directly, without first comparing the value with the current mode.
    /// </summary>
    public void SetTimeRangeMode(SetTimeRangeModeRequest request)
    {
        ExecuteServerMethodSafely("SetTimeRangeMode", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.TimeRangeMode = request.Mode;
            }
        });
    }    

    public void BringApplicationToFront()
    {
        ExecuteServerMethodSafely("BringApplicationToFront", () =>
        {
            lock (_lock)
            {
                _visionServiceProvider.BringApplicationToFront();
            }
        });
    }
    
    /// <summary>
    /// Unlike the other operations, Hello runs no delegate, takes no lock and never reaches the
    /// provider, so it returns immediately.
    /// </summary>
    public void Hello()
    {
    }

    public override void Dispose()
    {
        // Logs before base.Dispose runs, so the message is written even if the base cleanup then
        // throws.
        _logger.Information("Vision service shutdown");

        base.Dispose();
    }
}
