using System;

namespace I_HDAPlugin;

/// <summary> IApplicationPlugIn defines the interface through which the OPCHDA server comunicates with the OPCHDA plugin object. </summary>
public interface IAppPlugin
{
  /// <summary>
  /// This may be the only call made when the plugin is loaded with PluginUse.RegistryDef. An
  /// implementation must not depend on any work-mode setup having run before it answers.
  /// </summary>
  SrvRegDef GetServerRegistryDef();

  /// <summary>
  /// This method returns the current status information from the OPCHDA server.
  /// </summary>
  /// <param name="status">[out] Server status.</param>
  /// <param name="currentTime">[out] The server's current time.</param>
  /// <param name="startTime">[out] The earliest time for which the server has data for any configured item.</param>
  /// <param name="majorVersion">[out] The OPC Historical Data Access specification major version number to which the server was built.</param>
  /// <param name="minorVersion">[out] The OPC Historical Data Access specification minor version number to which the server was built.</param>
  /// <param name="buildNumber">[out] The vendor-specific build number for the server.</param>
  /// <param name="maxReturnValues">[out] Maximum number of return values per data item for any function in which the server may return multiple values for an item.</param>
  /// <param name="statusString">[out] Vendor-specific status string.</param>
  /// <param name="vendorInfo">[out] Vendor-specific server information (such as model, version, etc.).</param>
  int GetHistorianStatus(out OPCHDAServerStatus status, out DateTime currentTime, out DateTime startTime, out short majorVersion, out short minorVersion,
          out short buildNumber, out int maxReturnValues, out string statusString, out string vendorInfo);

  ///<summary>This method returns the item attributes supported by the server.</summary>
  ///<param name="attrID">[out] Array containing the client handles or IDs of each supported attribute.</param>
  ///<param name="attrName">[out] Array containing the system names of each supported attribute.</param>
  ///<param name="attrDesc">[out] Array containing the description of each supported attribute.</param>
  ///<param name="attrType">[out] Array containing the type of the attribute data.</param>
  int GetItemAttributes(out int count, out int[] attrID, out string[] attrName, out string[] attrDesc, out Type[] attrType);

  /// <summary>
  /// This method returns the set of aggregates that are supported by the OPC server.
  /// </summary>
  /// <param name="count">[out] Number of supported aggregates.</param>
  /// <param name="aggrID">[out] List of IDs that uniquely identify each supported aggregate.</param>
  /// <param name="aggrName">[out] Array of names for the supported aggregates.</param>
  /// <param name="aggrDesc">[out] Array containing the descriptions of the aggregates.</param>
  int GetAggregates(out int count, out int[] aggrID, out string[] aggrName, out string[] aggrDesc);

  /// <summary>
  /// This method returns an array of item handles corresponding to the specified itemIDs.
  /// </summary>
  /// <param name="itemID">[in] array of ItemIDs.</param>
  /// <param name="clientHnd">[in] array of client handles for each item.</param>
  /// <param name="serverHnd">[out] array of server handles for each item.</param>
  /// <param name="errors">[out] array of errors corresponding to each item in the request.</param>
  int GetItemHandles(string[] itemID, int[] clientHnd, out int[] serverHnd, out int[] errors);

  /// <summary>
  /// This method informs the server that the handles for that items are no longer needed.
  /// </summary>
  /// <param name="serverHnd">[in] array of server handles.</param>
  /// <param name="errors">[out] array of errors corresponding to each item in the request.</param>
  int ReleaseItemHandles(int[] serverHnd, out int[] errors);

  /// <summary>
  /// This method verifies existence of the specified itemIDs.
  /// </summary>
  /// <param name="itemID">[in] Array of ItemIDs.</param>
  /// <param name="errors">[out] Array of errors corresponding to each item in the request.</param>
  int ValidateItemIDs(string[] itemID, out int[] errors);

  /// <summary>
  /// This method returns raw data values for one or more items over a specified time interval or a specified set of time values.
  /// </summary>
  /// <param name="startTime">[in]StartTime.</param>
  /// <param name="endTime">[in]EndTime.</param>
  /// <param name="numValues">[in]Number of data values to be returned. Set to 0 in order to ignore this argument and to return all values in the specified range.</param>
  /// <param name="bounds">[in]flag that indicates whether the start time and end time should be included in the return.</param>
  /// <param name="serverHandles">[in]Array of server item handles.</param>
  /// <param name="itemValues">[out]Array of data values.</param>
  /// <param name="errors">[out]Array of errors for each item.</param>
  int ReadRaw(DateTime startTime, DateTime endTime, int numValues, bool bounds, int[] serverHandles, out OPCHDAItem[] itemValues, out int[] errors);

  /// <summary>
  /// Reads the raw.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="startTime">The start time.</param>
  /// <param name="endTime">The end time.</param>
  /// <param name="numValues">The number of values.</param>
  /// <param name="bounds">if set to <c>true</c> [bounds].</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Reads the raw.</returns>
  int ReadRaw(int transactionID, DateTime startTime, DateTime endTime, int numValues, bool bounds, int[] serverHandles, out int cancelID, out int[] errors);

  /// <summary>
  /// Advises the raw.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="startTime">The start time.</param>
  /// <param name="interval">The interval.</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Advises the raw.</returns>
  int AdviseRaw(int transactionID, DateTime startTime, TimeSpan interval, int[] serverHandles, out int cancelID, out int[] errors);

  /// <summary>
  /// Reads the processed.
  /// </summary>
  /// <param name="startTime">The start time.</param>
  /// <param name="endTime">The end time.</param>
  /// <param name="interval">The interval.</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="aggregates">The aggregates.</param>
  /// <param name="itemValues">The item values.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Reads the processed.</returns>
  int ReadProcessed(DateTime startTime, DateTime endTime, TimeSpan interval, int[] serverHandles, int[] aggregates, out OPCHDAItem[] itemValues, out int[] errors);

  /// <summary>
  /// This method converts OPC Data Access data values to an array of one or more aggregates
  /// for a specified time interval at a userdefined time resolution.
  /// </summary>
  /// <param name="transactionID">[in] Unique transaction Id assigned to this request by the caller. This identifier is
  /// used to tag protocol-specific calls associated with a transaction.
  /// If the client specifies 0, the server will not generate protocol-specific calls to associate
  /// with this request.</param>
  /// <param name="startTime">[in] Start time of interval.</param>
  /// <param name="endTime">[in] End time of interval.</param>
  /// <param name="interval">[in] Time period to aggregate the requested data.</param>
  /// <param name="serverHandles">[in] Array of valid itemHandles.</param>
  /// <param name="aggregates">[in] Array of requested aggregates for each item.</param>
  /// <param name="cancelID">[out] If the data is not immediately available, the server will return S_FALSE and include a
  /// cancelID to be used if the client needs to cancel the request.</param>
  /// <param name="errors">[out] Array of errors for each item.</param>
  int ReadProcessed(int transactionID, DateTime startTime, DateTime endTime, TimeSpan interval, int[] serverHandles, int[] aggregates, out int cancelID,
    out int[] errors);

  /// <summary>
  /// Advises the processed.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="startTime">The start time.</param>
  /// <param name="interval">The interval.</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="aggregates">The aggregates.</param>
  /// <param name="numIntervals">The num intervals.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Advises the processed.</returns>
  int AdviseProcessed(int transactionID, DateTime startTime, TimeSpan interval, int[] serverHandles, int[] aggregates, int numIntervals, out int cancelID, out int[] errors);

  /// <summary>
  /// This method returns an array of data values for one or more items for the time values specified.
  /// </summary>
  /// <param name="timeStamps">[in] Array of time values at which to return values.</param>
  /// <param name="serverHandles">[in] Array of valid itemHandles.</param>
  /// <param name="itemValues">[out] Array with data values returned for the specified items.</param>
  /// <param name="errors">[out] Array of errors for each item.</param>
  int ReadAtTime(DateTime[] timeStamps, int[] serverHandles, out OPCHDAItem[] itemValues, out int[] errors);

  /// <summary>
  /// Reads at time.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="timeStamps">The time stamps.</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Reads at time.</returns>
  int ReadAtTime(int transactionID, DateTime[] timeStamps, int[] serverHandles, out int cancelID, out int[] errors);

  /// <summary>
  /// This method returns the data modifications that occurred between the startTime and endTime over a specified time interval.
  /// </summary>
  /// <param name="startTime">[in] Start time for the data request.</param>
  /// <param name="endTime">[in] End time for the data request.</param>
  /// <param name="numValues">[in] Number of modified values to return.</param>
  /// <param name="serverHandles">[in] Array containing ItemHandles.</param>
  /// <param name="itemValues">[out] Array with OPC HDA modified values returned.</param>
  /// <param name="errors">[out] Array with errors for each item.</param>
  int ReadModified(DateTime startTime, DateTime endTime, int numValues, int[] serverHandles, out OPCHDAModifiedItem[] itemValues, out int[] errors);

  /// <summary>
  /// Reads the modified.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="startTime">The start time.</param>
  /// <param name="endTime">The end time.</param>
  /// <param name="numValues">The num values.</param>
  /// <param name="serverHandles">The server handles.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Reads the modified.</returns>
  int ReadModified(int transactionID, DateTime startTime, DateTime endTime, int numValues, int[] serverHandles, out int cancelID, out int[] errors);

  ///<summary>This method returns one or more attributes associated with an item over a specific time range.</summary>
  ///<param name="startTime">[in] Start time for the time range.</param>
  ///<param name="endTime">[in] End time for the time range.</param>
  ///<param name="serverHandle">[in] Server handle of the item requested.</param>
  ///<param name="attributeIDs">[in] Array containing the ids of the attributes requested.</param>
  ///<param name="AttributeValues">[out] Array with the attribute values returned.</param>
  ///<param name="errors">[out] Array with errors for each attribute ID.</param>
  int ReadAttribute(DateTime startTime, DateTime endTime, int serverHandle, int[] attributeIDs, out OPCHDAAttribute[] AttributeValues, out int[] errors);

  /// <summary>
  /// Reads the attribute.
  /// </summary>
  /// <param name="transactionID">The transaction ID.</param>
  /// <param name="startTime">The start time.</param>
  /// <param name="endTime">The end time.</param>
  /// <param name="serverHandle">The server handle.</param>
  /// <param name="attributeIDs">The attribute i ds.</param>
  /// <param name="cancelID">The cancel ID.</param>
  /// <param name="errors">The errors.</param>
  /// <returns>Reads the attribute.</returns>
  int ReadAttribute(int transactionID, DateTime startTime, DateTime endTime, int serverHandle, int[] attributeIDs, out int cancelID, out int[] errors);

  /// <summary>
  /// This method cancels an asynchronous request.
  /// </summary>
  /// <param name="cancelID">[in] The ID of the read request to cancel.</param>
  int CancelAsyncRead(int cancelID);

  /// <summary>
  /// This method is used to notify the plugin object that the OPC server proccess is abouth to shutdown.
  /// </summary>
  void ShutdownSignal();
}

/// <summary>
/// Defines methods to be used by an AppPluginImpl object in order to invoke the OPC UA client protocol.
/// </summary>
public interface IGenericServer
{
  /// <summary>
  /// Completion for the asynchronous ReadRaw, ReadProcessed and ReadAtTime overloads. The
  /// transactionID is the one the caller passed in, so it can be matched to the request. In
  /// itemValues and errors, one entry is expected per requested handle, and numItems gives that
  /// count.
  /// </summary>
  int OnReadComplete(
    int transactionID, int status,
    int numItems, OPCHDAItem[] itemValues,
    int[] errors);

  /// <summary>
  /// Completion for the asynchronous ReadModified. Each OPCHDAModifiedItem carries parallel arrays
  /// in which index i of TimeStamps, Qualities, DataValues, ModificationTime, EditType and User
  /// describe the same value. Their length is expected to equal Count.
  /// </summary>
  int OnReadModifiedComplete(
  int transactionID, int status,
  int numItems, OPCHDAModifiedItem[] itemValues,
  int[] errors);

  /// <summary>
  /// Completion for the asynchronous ReadAttribute. An attribute read covers one server handle, so
  /// all entries belong to the single item hndClient. Here numItems counts attribute IDs, not
  /// items.
  /// </summary>
  int OnReadAttributeComplete(
  int transactionID, int status,
  int hndClient,
  int numItems, OPCHDAAttribute[] AttributeValues,
  int[] errors);

  /// <summary>
  /// Raised repeatedly for an active AdviseRaw or AdviseProcessed subscription. Each call delivers
  /// a batch of new values under the transactionID the subscription was started with.
  /// </summary>
  int OnDataChange(
  int transactionID, int status,
  int numItems, OPCHDAItem[] itemValues,
  int[] errors);

  /// <summary>
  /// Confirms a CancelAsyncRead. The cancelID is the one handed out by the asynchronous read or
  /// advise call that is being stopped.
  /// </summary>
  int OnCancelComplete(
  int cancelID);
  /// <summary>
  /// Lets the plugin have a thread it creates itself initialised for COM before that thread invokes
  /// any of the callbacks above. Calling back from a thread that was not initialised may fail.
  /// </summary>
  void CoInitForThread();

  /// <summary>
  /// Each delegate should wrap the matching member of this interface with the same signature. The
  /// plugin is expected to store them and use them for all later completions. The set is supplied
  /// as a whole so that every kind of asynchronous request has a target. Calling this again
  /// replaces the stored set.
  /// </summary>
  void DefineCallbacks(
  OnReadComplete dlgOnReadComplete,
  OnReadModifiedComplete dlgOnReadModifiedComplete,
  OnReadAttributeComplete dlgOnReadAttributeComplete,
  OnDataChange dlgOnDataChange,
  OnCancelComplete dlgOnCancelComplete,
  CoInitForThread dlgCoInitForThread);

  /// <summary>
  /// After this call the stored delegates must not be invoked, so asynchronous work that is still
  /// pending should complete or be cancelled first. The cancelling work should not raise callbacks
  /// afterwards.
  /// </summary>
  void UndefineCallbacks();
}
