/*
 * Declares the WCF service contract for the vision application: creating projects, checking and
 * connecting data sources, managing the active view's documents and their series, showing the
 * application and tool windows, choosing time ranges, and starting or stopping data acquisition.
 * It extends IMainService, so an implementation must also serve that interface's operations.
 * Parameters and results travel in request and reply types. Warning 1591 for missing XML
 * documentation is suppressed over the whole interface and restored after it.
 */
#pragma warning disable 1591

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    /// <summary>
    /// With no Name given, the contract takes the interface's name.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute]
    public interface IVisionService : ch.AlraBex.Lantaria.Communication.Declarations.IMainService
    {
        
        [System.ServiceModel.OperationContractAttribute]
        CreateNewProjectReply CreateNewProject(CreateNewProjectRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        IsDataSourceConnectedReply IsDataSourceConnected(IsDataSourceConnectedRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void AddAndConnectDataSource(AddAndConnectDataSourceRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        GetActiveViewDocumentsReply GetActiveViewDocuments();
        
        [System.ServiceModel.OperationContractAttribute]
        AddDocumentToActiveViewReply AddDocumentToActiveView(AddDocumentToActiveViewRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void RemoveDocumentFromActiveView(RemoveDocumentFromActiveViewRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void RemoveAllDocumentsFromActiveView();
        
        [System.ServiceModel.OperationContractAttribute]
        void AddSeriesToDocument(AddSeriesToDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void RemoveSeriesFromDocument(RemoveSeriesFromDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void RemoveAllSeriesFromDocument(RemoveAllSeriesFromDocumentRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void BringApplicationToFront();
        
        [System.ServiceModel.OperationContractAttribute]
        void SetToolWindowVisibleState(SetToolWindowVisibleStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        GetTimeRangeModeReply GetTimeRangeMode();
        
        [System.ServiceModel.OperationContractAttribute]
        void SetTimeRangeMode(SetTimeRangeModeRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void SetTimeRangeLiveDataStandard(SetTimeRangeLiveDataStandardRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void SetTimeRangeLiveDataAdvanced(SetTimeRangeLiveDataAdvancedRequest request);
        
        [System.ServiceModel.OperationContractAttribute]
        void SetTimeRangeHistoricalDataRelative(SetTimeRangeHistoricalDataRelativeRequest request);
        
        /// <summary>
        /// Start and stop are separate, parameterless calls.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute]
        void StartDataAcquisition();
        
        [System.ServiceModel.OperationContractAttribute]
        void StopDataAcquisition();
    }
}

#pragma warning restore 1591
