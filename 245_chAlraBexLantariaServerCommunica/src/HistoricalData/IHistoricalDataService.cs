/*
 * Declares the historical-data contract. Callers check availability and the data range, then read
 * data in one of two ways: as an async stream, or through a reader sequence of OpenReader,
 * repeated TryReadData and CloseItemReader. CancelRequest and GetDataCount are separate calls.
 */
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData
{
    [ServiceContract]
    public interface IHistoricalDataService : IService
    {
        [OperationContract]
        GetDataAvailabilityReply GetDataAvailability(GetDataAvailabilityRequest request);

        [OperationContract]
        TryGetDataRangeReply TryGetDataRange();

        [OperationContract]
        IAsyncEnumerable<GetDataAsyncReply> GetDataAsync(GetDataAsyncRequest request, CallContext context = default);

        [OperationContract]
        void CancelRequest(CancelRequest request);

        /// <summary>
        /// Opens a reader whose reply is used by the later TryReadData calls; CloseItemReader must
        /// follow once reading is done.
        /// </summary>
        [OperationContract]
        OpenReaderReply OpenReader(OpenReaderRequest request);

        [OperationContract]
        TryReadDataReply TryReadData(TryReadDataRequest request);

        [OperationContract]
        void CloseItemReader(CloseItemReaderRequest request);

        [OperationContract]
        GetDataCountReply GetDataCount(GetDataCountRequest request);
    }
}
