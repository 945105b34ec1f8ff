/*
 * Client-side proxy for the vision service: every IVisionService member is implemented by handing
 * a base ServiceProxy helper the member's name and a lambda that makes the same call on the
 * service object that helper supplies. Requests go in and replies come back unchanged; the proxy
 * adds no checks, caching or conversion of its own. The connection and cancellation token given at
 * construction go straight to the base class, and each call runs through its helpers.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
using ch.AlraBex.Lantaria.Communication.Client;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Client
{
    /// <summary>
    /// Deriving from ServiceProxy&lt;IVisionService&gt; supplies the helpers, and implementing
    /// IVisionService lets callers use this proxy wherever the service interface is expected.
    /// </summary>
    public class VisionServiceProxy : ServiceProxy<IVisionService>,
                                      IVisionService
    {
        /// <summary>
        /// All setup is left to the base constructor; this class keeps no fields of its own, except
        /// the TimeRangeMode property.
        /// </summary>
        public VisionServiceProxy(ServiceConnection serviceConnection,
                                  CancellationToken cancellationToken)
            : base(serviceConnection,
                   cancellationToken)
        {
        }

        public void Hello()
        {
            // Hello alone goes through ExecuteHelloMethodSafely instead of
            // ExecuteRemoteMethodSafely, so whatever that helper does differently applies only to
            // this call.
            ExecuteHelloMethodSafely("Hello", service => service.Hello());
        }

        #region CreateNewProject

        public CreateNewProjectReply CreateNewProject(CreateNewProjectRequest request)
        {
            // The first argument repeats the member name as a string literal, so renaming the
            // member does not update it and the two have to be kept in step by hand.
            return ExecuteRemoteMethodSafely("CreateNewProject", service => service.CreateNewProject(request));
        }

        #endregion


        #region IsDataSourceConnected

        public IsDataSourceConnectedReply IsDataSourceConnected(IsDataSourceConnectedRequest request)
        {
            // The lambda closes over the request argument, which the proxy passes on as given,
            // including null, without inspecting it.
            return ExecuteRemoteMethodSafely("IsDataSourceConnected", service => service.IsDataSourceConnected(request));
        }

        #endregion

        #region AddAndConnectDataSource

        public void AddAndConnectDataSource(AddAndConnectDataSourceRequest request)
        {
            // Void members pass a lambda whose call yields nothing, so the caller gets no reply
            // object back.
            ExecuteRemoteMethodSafely("AddAndConnectDataSource", service => service.AddAndConnectDataSource(request));
        }

        #endregion

        #region GetActiveViewDocuments

        public GetActiveViewDocumentsReply GetActiveViewDocuments()
        {
            // Parameterless members build a lambda that captures nothing from the caller.
            return ExecuteRemoteMethodSafely("GetActiveViewDocuments", service => service.GetActiveViewDocuments());
        }

        #endregion

        #region AddDocumentToActiveView

        public AddDocumentToActiveViewReply AddDocumentToActiveView(AddDocumentToActiveViewRequest request)
        {
            // The reply returned is whatever the helper hands back from the lambda's call, with no
            // further handling here.
            return ExecuteRemoteMethodSafely("AddDocumentToActiveView", service => service.AddDocumentToActiveView(request));
        }

        #endregion

        #region RemoveDocumentFromActiveView
        public void RemoveDocumentFromActiveView(RemoveDocumentFromActiveViewRequest request)
        {
            ExecuteRemoteMethodSafely("RemoveDocumentFromActiveView", service => service.RemoveDocumentFromActiveView(request));
        }
        #endregion

        #region RemoveAllDocumentsFromActiveView

        public void RemoveAllDocumentsFromActiveView()
        {
            // Only the method name differs from RemoveDocumentFromActiveView; no request is sent.
            ExecuteRemoteMethodSafely("RemoveAllDocumentsFromActiveView", service => service.RemoveAllDocumentsFromActiveView());
        }

        #endregion

        #region AddSeriesToDocument

        public void AddSeriesToDocument(AddSeriesToDocumentRequest request)
        {
            ExecuteRemoteMethodSafely("AddSeriesToDocument", service => service.AddSeriesToDocument(request));
        }

        #endregion

        #region RemoveSeriesFromDocument

        public void RemoveSeriesFromDocument(RemoveSeriesFromDocumentRequest request)
        {
            ExecuteRemoteMethodSafely("RemoveSeriesFromDocument", service => service.RemoveSeriesFromDocument(request));
        }

        #endregion

        #region RemoveAllSeriesFromDocument

        public void RemoveAllSeriesFromDocument(RemoveAllSeriesFromDocumentRequest request)
        {
            ExecuteRemoteMethodSafely("RemoveAllSeriesFromDocument", service => service.RemoveAllSeriesFromDocument(request));
        }

        #endregion

        #region BringApplicationToFront

        public void BringApplicationToFront()
        {
            ExecuteRemoteMethodSafely("BringApplicationToFront", service => service.BringApplicationToFront());
        }

        #endregion
        
        #region SetToolWindowVisibleState

        public void SetToolWindowVisibleState(SetToolWindowVisibleStateRequest request)
        {
            ExecuteRemoteMethodSafely("SetToolWindowVisibleState", service => service.SetToolWindowVisibleState(request));
        }

        #endregion

        #region GetTimeRangeMode

        /// <summary>
        /// Reads the mode from the remote side on each call; the TimeRangeMode property below is
        /// not involved.
        /// </summary>
        public GetTimeRangeModeReply GetTimeRangeMode()
        {
            return ExecuteRemoteMethodSafely("GetTimeRangeMode", service => service.GetTimeRangeMode());
        }

        #endregion

        #region SetTimeRangeMode

        /// <summary>
        /// Sends the new mode remotely; it does not update the local TimeRangeMode property.
        /// </summary>
        public void SetTimeRangeMode(SetTimeRangeModeRequest request)
        {
            ExecuteRemoteMethodSafely("SetTimeRangeMode", service => service.SetTimeRangeMode(request));
        }

        #endregion

        #region SetTimeRangeLiveDataStandard

        public void SetTimeRangeLiveDataStandard(SetTimeRangeLiveDataStandardRequest request)
        {
            ExecuteRemoteMethodSafely("SetTimeRangeLiveDataStandard", service => service.SetTimeRangeLiveDataStandard(request));
        }

        #endregion

        #region SetTimeRangeLiveDataAdvanced

        public void SetTimeRangeLiveDataAdvanced(SetTimeRangeLiveDataAdvancedRequest request)
        {
            ExecuteRemoteMethodSafely("SetTimeRangeLiveDataAdvanced", service => service.SetTimeRangeLiveDataAdvanced(request));
        }

        #endregion

        #region SetTimeRangeHistoricalDataRelative

        public void SetTimeRangeHistoricalDataRelative(SetTimeRangeHistoricalDataRelativeRequest request)
        {
            ExecuteRemoteMethodSafely("SetTimeRangeHistoricalDataRelative", service => service.SetTimeRangeHistoricalDataRelative(request));
        }

        #endregion

        /// <summary>
        /// Plain auto-property held on this proxy instance: reading or writing it makes no remote
        /// call and stays independent of GetTimeRangeMode and SetTimeRangeMode.
        /// </summary>
        public TimeRangeMode TimeRangeMode { get; set; }

        #region StartDataAcquisition

        public void StartDataAcquisition()
        {
            // StartDataAcquisition and StopDataAcquisition take no request, so the proxy forwards
            // them with no payload.
            ExecuteRemoteMethodSafely("StartDataAcquisition", service => service.StartDataAcquisition());
        }

        #endregion

        #region StopDataAcquisition

        public void StopDataAcquisition()
        {
            ExecuteRemoteMethodSafely("StopDataAcquisition", service => service.StopDataAcquisition());
        }

        #endregion
    }
}
