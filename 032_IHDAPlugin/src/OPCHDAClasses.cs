using System;

namespace I_HDAPlugin;

///  <summary>OPC HDA Item structure definition for read raw and read processed operations.</summary>
public class OPCHDAItem
{
  ///  <summary>Client handle.</summary>
  public int Client;
  ///  <summary>Aggregate.</summary>
  public int Aggregate;
  ///  <summary>Value count.</summary>
  public int Count;
  /// <summary>
  /// ''Array with the timestamps of the values.
  /// </summary>
  public DateTime[] TimeStamps;
  /// <summary>
  /// ''Array with the Quality of the values.
  /// </summary>
  public int[] Qualities;
  /// <summary>
  /// ''Array with the data values.
  /// </summary>
  public object[] DataValues;
}

/// <summary>
/// ''OPC HDA Modify Item structure definition for read modified operation.
/// </summary>
public class OPCHDAModifiedItem
{
  /// <summary>
  /// ''CLient handle.
  /// </summary>
  public int Client;
  /// <summary>
  /// ''Value count.
  /// </summary>
  public int Count;
  /// <summary>
  /// ''Array with the timestamps of the values.
  /// </summary>
  public DateTime[] TimeStamps;
  /// <summary>
  /// ''Array with the Quality of the values.
  /// </summary>
  public int[] Qualities;
  /// <summary>
  /// ''Array with the data values.
  /// </summary>
  public object[] DataValues;
  /// <summary>
  /// ''Array of modification times.
  /// </summary>
  public DateTime[] ModificationTime;
  /// <summary>
  /// ''Array of edit types for each value.
  /// </summary>
  public OPCHDAEditType[] EditType;
  /// <summary>
  /// ''Array with the users that have modified each value.
  /// </summary>
  public string[] User;
}

///  <summary>OPC HDA Attribute structure definition for read attribute operation.</summary>
public class OPCHDAAttribute
{
  ///  <summary>Client handle.</summary>
  public int Client;
  ///  <summary>Attribute ID.</summary>
  public int AttributeID;
  ///  <summary>Value count.</summary>
  public int Count;
  /// <summary>
  /// ''Array with the timestamps of the values.
  /// </summary>
  public DateTime[] TimeStamps;
  /// <summary>
  /// ''Array with the attribute values.
  /// </summary>
  public object[] AttributeValues;
}

///  <summary>OPC HDA Server Status.</summary>
public enum OPCHDAServerStatus
{
  ///  <summary>The server is running.</summary>
  Up = 1,
  ///  <summary>The server is not working.</summary>
  Down = 2,
  ///  <summary>The server status is unknown.</summary>
  Indeterminate = 3,
}

///  <summary>OPC HDA Operation type for ReadModified method.</summary>
public enum OPCHDAEditType
{
  ///  <summary>Insert new values in the specified time range.</summary>
  OPCHDA_INSERT = 1,
  ///  <summary>Replace the existent values in the specified time range.</summary>
  OPCHDA_REPLACE = 2,
  ///  <summary>Insert and replace values in the specified time range.</summary>
  OPCHDA_INSERTREPLACE = 3,
  ///  <summary>Delete values in the specified time range.</summary>
  OPCHDA_DELETE = 4,
}

///  <summary>Purpose for which the plugin is loaded.</summary>
public enum PluginUse
{
  ///  <summary>Only the server registry definition is requested.</summary>
  RegistryDef = 0,
  ///  <summary>The plugin is used for normal work.</summary>
  Work = 1,
}

///  <summary>Server registry definition.</summary>
public struct SrvRegDef
{
  /// <summary>
  /// Class identifier of the server, held as a string so the registry text can be written without
  /// parsing into a Guid here.
  /// </summary>
  public string ClsidServer;
  /// <summary>
  /// Application identifier that goes with the server class identifier.
  /// </summary>
  public string ClsidApp;
  /// <summary>
  /// Version-independent program identifier, kept apart from the current one so clients can bind
  /// without naming a version.
  /// </summary>
  public string PrgidServer;
  /// <summary>
  /// Program identifier of the current version. It is paired with PrgidServer for
  /// version-independent binding.
  /// </summary>
  public string PrgidCurrServer;
  /// <summary>
  /// Display name that goes with PrgidServer.
  /// </summary>
  public string NameServer;
  /// <summary>
  /// Display name that goes with PrgidCurrServer.
  /// </summary>
  public string NameCurrServer;
  /// <summary>
  /// Vendor name used in the registration entries.
  /// </summary>
  public string CompanyName;
}

// CoInitForThread delegation definition.
public delegate void CoInitForThread();
// OnReadComplete delegation definition.
public delegate int OnReadComplete(int transactionID, int status, int numItems, OPCHDAItem[] itemValues, int[] errors);
// OnReadModifiedComplete delegation definition.
public delegate int OnReadModifiedComplete(
        int transactionID, int status, int numItems,
        OPCHDAModifiedItem[] itemValues, int[] errors);
/// <summary>
/// Unlike the read and modified callbacks, this one also carries hndClient, because an attribute
/// read targets a single item and the caller needs its handle to match the result. The delegate
/// signature must stay the same as IGenericServer.OnReadAttributeComplete, since DefineCallbacks
/// passes one in place of the other.
/// </summary>
public delegate int OnReadAttributeComplete(
        int transactionID, int status, int hndClient,
        int numItems, OPCHDAAttribute[] AttributeValues,
        int[] errors);
/// <summary>
/// Shares its shape with OnReadComplete, but it reports updates from AdviseRaw or AdviseProcessed
/// rather than from a one-off read. The same transactionID can therefore arrive many times until
/// the subscription is cancelled.
/// </summary>
public delegate int OnDataChange(
        int transactionID, int status, int numItems,
        OPCHDAItem[] itemValues, int[] errors);
// OnCancelComplete delegation definition.
public delegate int OnCancelComplete(
        int cancelID);
