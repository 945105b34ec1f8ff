/*
 * Publishes a historian as an OPC HDA server plugin and answers its history queries. Register and
 * Unregister write or remove the COM class entries in the machine registry. Initialize loads the
 * OPC server configuration, connects a server controller and builds the OPC tree, whose
 * measurement nodes become tags keyed by server handle in _opcHdaTags. A client must first call
 * GetItemHandles, which stamps a client id on each tag; read methods reject tags without one.
 * Synchronous reads query the controller directly. Asynchronous reads are stored in lock-guarded
 * dictionaries keyed by request id and finish through the ReadComplete, ReadAttributeComplete,
 * DataChanged and CancelComplete events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using ch.AlraBex.Lantaria.Licensing;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.DataAccess;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using ch.AlraBex.Lantaria.OpcServer.Utils;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Opc.Licensing;
using ch.AlraBex.Lantaria.Threading;
using Microsoft.Win32;
using PropertyInfo = ch.AlraBex.Lantaria.OpcServer.OpcTree.PropertyInfo;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    /// <summary>
    /// Each interface method returns an HRESULT-style int and reports per-item status in an errors
    /// array. That array stays null until the first item needs a code, so callers must handle a
    /// null array alongside S_OK.
    /// </summary>
    public class OpcHdaServerController : OpcServerControllerBase, IOpcHdaServer, IDisposable
    {
        #region Constants
        private const string IMPLEMENTED_CATEGORIES = "Implemented Categories";
        private const string LOCAL_SERVER_32 = "LocalServer32";
        private const string APP_ID = "AppID";
        private const string PROG_ID = "ProgID";
        /// <summary>
        /// Written as an empty subkey under "Implemented Categories" of the CLSID; only its
        /// presence is recorded.
        /// </summary>
        private const string IMPLEMENTED_CATEGORY_OPC_HDA = "{7DE5B060-E089-11D2-A5E6-000086339399}";
        /// <summary>
        /// Combined with the installation folder to form the LocalServer32 command line.
        /// </summary>
        private const string OPC_HDA_SERVER_FILE = "HDANSrvNet8.exe";

        /// <summary>
        /// Reported to clients as the maximum number of returned values. It is also the row cap for
        /// attribute queries and for each advise poll.
        /// </summary>
        private const int MAX_RETURNED_VALUES = 10000;

        /// <summary>
        /// S_FALSE is used throughout for partial success: the call worked, but at least one item
        /// carries an error code.
        /// </summary>
        private const int S_OK = 0;
        private const int S_FALSE = 1;
        private const int E_FAIL = unchecked((int) 0x80004005);
        private const int E_INVALIDARG = unchecked((int) 0x80070057);
        private const int E_NOTIMPL = unchecked((int) 0x80004001);
        private const int OPC_E_INVALIDHANDLE = unchecked((int) 0xC0040001);
        private const int OPC_E_UNKNOWNITEMID = unchecked((int) 0xC0040007);
        private const int OPC_E_INVALIDATTRID = unchecked((int) 0xC004100C);
        private const int OPC_S_NODATA = 0x40041002;
        private const int OPC_S_MOREDATA = 0x40041003;
        private const int OPC_S_CURRENTVALUE = 0x40041005;

        /// <summary>
        /// Bits OR-ed onto the converted item quality in GetOpcHdaItemAtTime; OPCHDA_NODATA is used
        /// alone when no bracketing data exists.
        /// </summary>
        private const int OPCHDA_INTERPOLATED = 0x00020000;
        private const int OPCHDA_RAW = 0x00040000;
        private const int OPCHDA_NODATA = 0x00200000;
        #endregion

        #region Private Fields
        /// <summary>
        /// Captured once in the constructor and reported unchanged as the server start time.
        /// </summary>
        private readonly DateTime _startTime;

        /// <summary>
        /// Null until a configuration is loaded, again after ShutdownSignal, and while
        /// UpdateOpcHdaServerConfiguration swaps servers.
        /// </summary>
        private IServerController _lantariaServerController;
        private OpcServerConfiguration _opcServerConfiguration;
        /// <summary>
        /// Active configuration fetched from the server controller. It must be non-null, together
        /// with _opcServerConfiguration, for UpdateOpcTree to generate any nodes.
        /// </summary>
        private LantariaConfiguration _lantariaServerConfiguration;

        /// <summary>
        /// Source of cancel ids for every asynchronous method, starting at 0. Because all four
        /// request kinds share it, a given id belongs to one request only.
        /// </summary>
        private int _nextCancelId;

        /// <summary>
        /// A single provider is handed to every OpcHdaDataEntityController created in
        /// UpdateOpcTree, so all tag ids come from one source.
        /// </summary>
        private readonly OpcTagHandleProvider _opcTagHandleProvider = new OpcTagHandleProvider();
        /// <summary>
        /// Keyed by data entity id and kept across tree rebuilds. An entity still present after a
        /// rebuild keeps its existing controller.
        /// </summary>
        private readonly Dictionary<Guid, OpcHdaDataEntityController> _dataEntityControllers = new Dictionary<Guid, OpcHdaDataEntityController>();
        /// <summary>
        /// Server handle to tag, rebuilt from the entity controllers at the end of each
        /// UpdateOpcTree. Synchronous reads use these instances directly; asynchronous requests
        /// hold clones made in GetOpcHdaTags.
        /// </summary>
        private readonly Dictionary<int, OpcHdaTag> _opcHdaTags = new Dictionary<int, OpcHdaTag>();

        /// <summary>
        /// The request id is the same Guid passed to GetHistoricalDataAsync, which lets incoming
        /// packets in OnServerControllerHistoricalDataItemReceived find their request.
        /// </summary>
        private readonly Dictionary<Guid, OpcHdaReadRawAsyncRequest> _readRawAsyncRequests = new Dictionary<Guid, OpcHdaReadRawAsyncRequest>();
        private readonly ReaderWriterLockSlim _readRawAsyncRequestsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Advise entries stay until CancelAsyncRead removes them; their polling loop runs until
        /// the request's token is cancelled.
        /// </summary>
        private readonly Dictionary<Guid, OpcHdaAdviseRawRequest> _adviseRawRequests = new Dictionary<Guid, OpcHdaAdviseRawRequest>();
        private readonly ReaderWriterLockSlim _adviseRawRequestsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Entries are removed by the worker after ReadComplete is raised, or earlier by a cancel.
        /// </summary>
        private readonly Dictionary<Guid, OpcHdaReadAtTimeAsyncRequest> _readAtTimeAsyncRequests = new Dictionary<Guid, OpcHdaReadAtTimeAsyncRequest>();
        private readonly ReaderWriterLockSlim _readAtTimeAsyncRequestsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        private readonly Dictionary<Guid, OpcHdaReadAttributeAsyncRequest> _readAttributeAsyncRequests = new Dictionary<Guid, OpcHdaReadAttributeAsyncRequest>();
        private readonly ReaderWriterLockSlim _readAttributeAsyncRequestsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        private IOpcServerConfigurationReader _opcServerConfigurationReader;
        #endregion

        #region Private Static Fields
        private static readonly Logger _logger;
        #endregion

        #region Events
        /// <summary>
        /// The four events are raised by the workers, the cancel methods and the historical data
        /// handler, not from inside the request methods. Handlers therefore receive results after
        /// the request call has returned.
        /// </summary>
        public event EventHandler<OpcHdaServerController, ReadCompletedEventArgs> ReadComplete;
        public event EventHandler<OpcHdaServerController, ReadAttributeCompletedEventArgs> ReadAttributeComplete;
        public event EventHandler<OpcHdaServerController, DataChangedEventArgs> DataChanged;
        public event EventHandler<OpcHdaServerController, CancelCompleteEventArgs> CancelComplete;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Replaced by a fresh root named "Root" on every rebuild; it has no children when either
        /// configuration is missing.
        /// </summary>
        internal OpcTreeNode RootOpcTreeNode { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// The logger and the serialization definitions are set up once, before any instance is
        /// created.
        /// </summary>
        static OpcHdaServerController()
        {
            _logger = LoggerProvider.GetLogger("OpcHda.Server.OpcHdaServerController");
            SerializationRegister.RegisterDefinitions();
        }

        /// <summary>
        /// The id is handed to the base class, and ApplicationId serves as the CLSID and AppID in
        /// Register.
        /// </summary>
        public OpcHdaServerController(Guid applicationId)
            : base(applicationId)
        {
            _startTime = LantariaEnvironment.Instance.Now;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Writes the AppID key, then the CLSID key with its category, LocalServer32 command line
        /// and ProgID. It then writes a ProgID key pointing back to the CLSID and repeats the CLSID
        /// tree under Wow6432Node. Every parent key is opened writable in HKLM, so the caller needs
        /// write access there. Any failure is logged and rethrown, and keys already written stay in
        /// place.
        /// </summary>
        public void Register()
        {
            _logger.Information($"Publishing OPC HDA server {ApplicationId:B}");

            try
            {
                // The "B" format wraps the hyphenated id in braces, which is the form used for the
                // CLSID and AppID key names and values.
                var clsidApp = $"{ApplicationId:B}";

                var serverFolder = LantariaEnvironment.Instance.GetFolder(LantariaEnvironment.SpecialFolder.Installation).FullName;
                // The executable path is quoted so an installation folder containing spaces stays
                // one argument. The id follows in "D" format (hyphens, no braces) as a -guid:
                // argument.
                var receivedString = $"\"{Path.Combine(serverFolder, OPC_HDA_SERVER_FILE)}\"";
                receivedString += $" -guid:{ApplicationId:D}";

                // OpenSubKey throws if the parent path is missing, so registration stops instead
                // of creating root paths.
                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\AppID"))
                {
                    using (RegistryKey clsidAppKey = CreateSubKey(optkey, clsidApp))
                    {
                        clsidAppKey.SetValue("", ApplicationName);
                    }
                }

                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\CLSID"))
                {
                    using (RegistryKey clsidAppKey = CreateSubKey(optkey, clsidApp))
                    {
                        clsidAppKey.SetValue("", ApplicationName);
                        clsidAppKey.SetValue(APP_ID, clsidApp);

                        using (RegistryKey implementedCategories = CreateSubKey(clsidAppKey, IMPLEMENTED_CATEGORIES))
                        {
                            CreateSubKey(implementedCategories, IMPLEMENTED_CATEGORY_OPC_HDA);
                        }

                        using (RegistryKey local32Key = CreateSubKey(clsidAppKey, LOCAL_SERVER_32))
                        {
                            local32Key.SetValue("", receivedString);
                        }

                        using (RegistryKey progIdKey = CreateSubKey(clsidAppKey, PROG_ID))
                        {
                            progIdKey.SetValue("", ServerName);
                        }
                    }
                }

                // The ProgID key named after ServerName maps that name back to the CLSID string.
                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes"))
                {
                    using (RegistryKey progIdKey = CreateSubKey(optkey, ServerName))
                    {
                        progIdKey.SetValue("", ApplicationName);
                        using (RegistryKey clsIdKey = CreateSubKey(progIdKey, "CLSID"))
                        {
                            clsIdKey.SetValue("", clsidApp);
                        }
                    }
                }

                // On 64 bits publish also wow64 node
                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\Wow6432Node\CLSID"))
                {
                    // If Wow6432Node\CLSID does not exist, OpenSubKey throws here, after the
                    // native entries have already been written.
                    using (RegistryKey clsidAppKey = CreateSubKey(optkey, clsidApp))
                    {
                        clsidAppKey.SetValue("", ApplicationName);
                        clsidAppKey.SetValue(APP_ID, clsidApp);

                        using (RegistryKey implementedCategories = CreateSubKey(clsidAppKey, IMPLEMENTED_CATEGORIES))
                        {
                            CreateSubKey(implementedCategories, IMPLEMENTED_CATEGORY_OPC_HDA);
                        }

                        using (RegistryKey local32Key = CreateSubKey(clsidAppKey, LOCAL_SERVER_32))
                        {
                            local32Key.SetValue("", receivedString);
                        }

                        using (RegistryKey progIdKey = CreateSubKey(clsidAppKey, PROG_ID))
                        {
                            progIdKey.SetValue("", ServerName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown after logging, so the caller sees the failure even though part of the
                // registry may already be written.
                _logger.Error(ex, $"Error when publishing server {ApplicationId:B}");
                throw;
            }

            _logger.Information($"OPC HDA Server {ApplicationId:B} published");
        }

        /// <summary>
        /// Deletes the four trees written by Register. DeleteSubKey logs and swallows its own
        /// errors, so only a missing parent key, which makes OpenSubKey throw, aborts the removal.
        /// </summary>
        public void Unregister()
        {
            _logger.Information($"Unpublishing OPC HDA server {ApplicationId:B}");

            try
            {
                // Remove registry entries
                var clsidApp = $"{ApplicationId:B}";
                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\AppID"))
                {
                    DeleteSubKey(optkey, clsidApp);
                }

                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\CLSID"))
                {
                    DeleteSubKey(optkey, clsidApp);
                }

                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes"))
                {
                    DeleteSubKey(optkey, ServerName);
                }

                // On 64 bits remove also wow64 node
                using (var optkey = OpenSubKey(Registry.LocalMachine, @"Software\Classes\Wow6432Node\CLSID"))
                {
                    DeleteSubKey(optkey, clsidApp);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error when unpublishing server {ApplicationId:B}");
                throw;
            }

            _logger.Information($"OPC HDA Server {ApplicationId:B} unpublished");
        }

        /// <summary>
        /// An incompatible database version is logged and leaves _opcServerConfiguration null. In
        /// that case UpdateOpcHdaServerConfiguration builds an empty tree and creates no server
        /// controller. Any other exception from the reader propagates to the caller.
        /// </summary>
        public void Initialize()
        {
            try
            {
                _opcServerConfigurationReader = GetOpcServerConfigurationReader();
                // The subscription is made before the first read, so a change raised after
                // GetConfiguration still triggers a rebuild.
                _opcServerConfigurationReader.ConfigurationChanged += OnOpcServerConfigurationChanged;
                _opcServerConfiguration = _opcServerConfigurationReader.GetConfiguration();
            }
            catch (InvalidVersionException ex)
            {
                _logger.Information(ex, "The version of the DB file is not compatible.");
            }

            UpdateOpcHdaServerConfiguration();
        }

        /// <summary>
        /// Both CLSID fields get the same B-format id, both ProgID fields get ServerName and both
        /// name fields get ApplicationName.
        /// </summary>
        public I_HDAPlugin.SrvRegDef GetServerRegistryDef()
        {
            var returned = new I_HDAPlugin.SrvRegDef
            {
                ClsidApp = ApplicationId.ToString("B"),
                CompanyName = CompanyName,
                ClsidServer = ApplicationId.ToString("B"),
                PrgidServer = ServerName,
                PrgidCurrServer = ServerName,
                NameServer = ApplicationName,
                NameCurrServer = ApplicationName
            };

            return returned;
        }

        /// <summary>
        /// The configuration handler is detached first. Otherwise a late change event would run
        /// UpdateOpcHdaServerConfiguration and create a new controller after shutdown. Disconnect
        /// errors are only logged, and the field is cleared either way.
        /// </summary>
        public void ShutdownSignal()
        {
            if (_opcServerConfigurationReader != null)
            {
                _opcServerConfigurationReader.ConfigurationChanged -= OnOpcServerConfigurationChanged;
                _opcServerConfigurationReader = null;
            }

            try
            {
                _lantariaServerController?.Disconnect();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when disconnecting from server.");
            }

            _lantariaServerController = null;
        }

        /// <summary>
        /// Status Up, the start time, the cap and the running status string are set before the try
        /// block, so they are reported even when the call returns E_FAIL. The exception path
        /// returns UTC now, zero versions and a null vendor string.
        /// </summary>
        public int GetHistorianStatus(out I_HDAPlugin.OPCHDAServerStatus status, out DateTime currentTime,
            out DateTime startTime, out short majorVersion, out short minorVersion, out short buildNumber,
            out int maxReturnValues, out string statusString, out string vendorInfo)
        {
            startTime = _startTime;
            maxReturnValues = MAX_RETURNED_VALUES;
            status = I_HDAPlugin.OPCHDAServerStatus.Up;

            statusString = Properties.Resources.STATUS_RUNNING;
            
            try
            {
                currentTime = LantariaEnvironment.Instance.Now;

                // The product version parts come from the file version of the executing assembly.
                // In the default unchecked context, a part above 32767 wraps to a negative short
                // in the casts below.
                var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                majorVersion = (short) version.ProductMajorPart;
                minorVersion = (short) version.ProductMinorPart;
                buildNumber = (short) version.ProductBuildPart;
                vendorInfo = GetServerRegistryDef().CompanyName;

                return S_OK;
            }
            catch (Exception ex)
            {
                // If we reach this point, LANTARIA server can't be reached.
                currentTime = DateTime.UtcNow;

                _logger.Error(ex, "Error when getting historical status");

                majorVersion = 0;
                minorVersion = 0;
                buildNumber = 0;
                vendorInfo = null;
            }

            return E_FAIL;
        }

        /// <summary>
        /// The static property list is enumerated once per output array. The arrays are parallel by
        /// index, and count equals their length.
        /// </summary>
        public int GetItemAttributes(out int count, out int[] attrId, out string[] attrName, out string[] attrDesc, out Type[] attrType) 
        {
            count = PropertyInfo.PropertyInfoList.Count();
            attrId = PropertyInfo.PropertyInfoList.Select(p => p.PropertyId).ToArray();
            attrName = PropertyInfo.PropertyInfoList.Select(p => p.Name).ToArray();
            attrDesc = PropertyInfo.PropertyInfoList.Select(p => p.Description).ToArray();
            attrType = PropertyInfo.PropertyInfoList.Select(p => p.Type).ToArray();

            return S_OK;
        }

        /// <summary>
        /// Reports zero aggregates with null arrays and still returns S_OK.
        /// </summary>
        public int GetAggregates(out int count, out int[] aggrId, out string[] aggrName, out string[] aggrDesc)
        {
            count = 0;
            aggrId = null;
            aggrName = null;
            aggrDesc = null;

            return S_OK;
        }

        /// <summary>
        /// Each item id is matched against FullTagName by a linear, case-sensitive scan of all
        /// tags. A match returns the tag id as the server handle and stores the client handle on
        /// the shared tag; that stored ClientId is what every read later requires. Unknown ids
        /// leave handle 0 and get OPC_E_UNKNOWNITEMID. For example, ["A","B"] with only "A" known
        /// gives handles [idA, 0], errors [0, OPC_E_UNKNOWNITEMID] and S_FALSE. clientHnd must be
        /// at least as long as itemId.
        /// </summary>
        public int GetItemHandles(string[] itemId, int[] clientHnd, out int[] serverHnd, out int[] errors)
        {
            errors = null;
            int retVal = S_OK;

            var count = itemId.Length;
            serverHnd = new int[count];

            for (var i = 0; i < count; ++i)
            {
                var tag = _opcHdaTags.Values.FirstOrDefault(t => t.FullTagName.Equals(itemId[i]));
                if (tag != null)
                {
                    serverHnd[i] = tag.TagId;
                    // A second GetItemHandles for the same item overwrites the client handle
                    // stored by the first.
                    tag.ClientId = clientHnd[i];
                }
                else
                {
                    if (errors == null)
                    {
                        errors = new int[count];
                    }

                    errors[i] = OPC_E_UNKNOWNITEMID;
                    retVal = S_FALSE;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Clearing ClientId makes every read reject the handle until GetItemHandles is called
        /// again. Unknown handles get E_INVALIDARG rather than OPC_E_INVALIDHANDLE.
        /// </summary>
        public int ReleaseItemHandles(int[] serverHnd, out int[] errors)
        {
            errors = null;
            var returned = S_OK;

            for (var i = 0; i < serverHnd.Length; ++i)
            {
                if (_opcHdaTags.TryGetValue(serverHnd[i], out var item))
                {
                    item.ClientId = null;
                }
                else
                {
                    if (errors == null)
                    {
                        errors = new int[serverHnd.Length];
                    }

                    errors[i] = E_INVALIDARG;
                    returned = S_FALSE;
                }
            }

            return returned;
        }

        /// <summary>
        /// Performs the same name lookup as GetItemHandles but changes no tag.
        /// </summary>
        public int ValidateItemIDs(string[] itemId, out int[] errors)
        {
            errors = null;
            var retVal = S_OK;
            var count = itemId.Length;

            for (var i = 0; i < count; ++i)
            {
                var tag = _opcHdaTags.Values.FirstOrDefault(t => t.FullTagName.Equals(itemId[i]));
                if (tag == null)
                {
                    if (errors == null)
                    {
                        errors = new int[count];
                    }

                    errors[i] = OPC_E_UNKNOWNITEMID;
                    retVal = S_FALSE;
                }

            }

            return retVal;
        }

        /// <summary>
        /// The time range is normalized once for all handles. Each valid handle then gets its own
        /// blocking GetHistoricalData query, limited to numValues rows. OPC_S_MOREDATA is recorded
        /// when the server reports filtering, but it leaves the return value at S_OK, so S_OK can
        /// come with a non-null errors array.
        /// </summary>
        public int ReadRaw(DateTime startTime, DateTime endTime, int numValues, bool bounds, int[] serverHandles,
            out I_HDAPlugin.OPCHDAItem[] itemValues, out int[] errors)
        {
            errors = null;
            itemValues = new I_HDAPlugin.OPCHDAItem[serverHandles.Length];

            try
            {
                // An invalid range fails the whole call; itemValues stays an array of default
                // entries.
                if (!TryGetTimeRange(startTime, endTime, numValues, out var from, out var to, out var mostRecentFirst))
                {
                    return E_FAIL;
                }

                var retVal = S_OK;
                for (var i = 0; i < serverHandles.Length; ++i)
                {
                    if (_opcHdaTags.TryGetValue(serverHandles[i], out var tag))
                    {
                        if (tag.ClientId != null && tag.DataEntity != null)
                        {
                            var items = _lantariaServerController.GetHistoricalData(from, to, tag.DataEntity.Identifier, numValues, mostRecentFirst, out var hasFilteringInformation);
                            itemValues[i] = new I_HDAPlugin.OPCHDAItem
                            {
                                Count = items.Count,
                                Aggregate = I_HDAPlugin.OPCHDA_AGGREGATE.OPCHDA_NOAGGREGATE,
                                Client = (int) tag.ClientId,
                                TimeStamps = items.Select(item => item.TimeStamp).ToArray(),
                                Qualities = items.Select(item => (int) item.Quality.ToOpcHdaQuality()).ToArray(),
                                DataValues = items.Select(item => tag.GetTagValue(item)).ToArray(),
                            };

                            if (hasFilteringInformation == false)
                            {
                                continue;
                            }

                            if (errors == null)
                            {
                                errors = new int[serverHandles.Length];
                            }

                            errors[i] = OPC_S_MOREDATA;
                            continue;
                        }
                    }

                    // Reached both for an unknown handle and for a known tag that has no client id
                    // or no data entity.
                    if (errors == null)
                    {
                        errors = new int[serverHandles.Length];
                    }

                    errors[i] = OPC_E_INVALIDHANDLE;
                    retVal = S_FALSE;
                }

                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in ReadRaw (sync)");
            }

            return E_FAIL;
        }

        /// <summary>
        /// Resolves the handles to cloned tags and records the request, then starts the server's
        /// asynchronous query. Results arrive later through
        /// OnServerControllerHistoricalDataItemReceived and ReadComplete. The return value is
        /// GetOpcHdaTags' code, so invalid handles give S_FALSE while the valid ones are still
        /// read.
        /// </summary>
        public int ReadRaw(int transactionId, DateTime startTime, DateTime endTime, int numValues, bool bounds,
            int[] serverHandles, out int cancelId, out int[] errors)
        {
            errors = null;

            try
            {
                if (!TryGetTimeRange(startTime, endTime, numValues, out var from, out var to, out var mostRecentFirst))
                {
                    cancelId = 0;
                    return E_FAIL;
                }

                var retVal = GetOpcHdaTags(serverHandles, out var opcHdaTags, out errors, out var dataEntityIdentifiers);

                // If there are no OPC tags, quit
                if (!dataEntityIdentifiers.Any()) 
                {
                    cancelId = 0;
                    return S_FALSE;
                }

                var requestId = Guid.NewGuid();
                // A cancel id is allocated only once at least one tag is valid; the early exits
                // above return 0.
                cancelId = _nextCancelId++;

                try
                {
                    // The request must be in the dictionary before GetHistoricalDataAsync runs, or
                    // a packet arriving at once would be dropped as an unknown request id.
                    _readRawAsyncRequestsLock.EnterWriteLock();
                    _readRawAsyncRequests.Add(requestId, new OpcHdaReadRawAsyncRequest(requestId, transactionId, cancelId, opcHdaTags, errors, mostRecentFirst, numValues));
                }
                finally
                {
                    _readRawAsyncRequestsLock.ExitWriteLock();
                }

                _lantariaServerController.GetHistoricalDataAsync(requestId, from, to, dataEntityIdentifiers, numValues, mostRecentFirst);

                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in ReadRaw (async)");
            }

            cancelId = 0;
            return E_FAIL;
        }

        /// <summary>
        /// Records the subscription and starts ProcessAdviseRawRequest as a monitored task tied to
        /// the request's cancellation token. The task keeps polling until CancelAsyncRead cancels
        /// it. Per-handle errors from GetOpcHdaTags travel with the request and appear in every
        /// DataChanged notification.
        /// </summary>
        public int AdviseRaw(int transactionId, DateTime startTime, TimeSpan interval, int[] serverHandles, out int cancelId, out int[] errors)
        {
            errors = null;

            try
            {
                var retVal = GetOpcHdaTags(serverHandles, out var opcHdaTags, out errors, out var dataEntityIdentifiers);

                // If there are no OPC tags, quit
                if (!dataEntityIdentifiers.Any())
                {
                    cancelId = 0;
                    return S_FALSE;
                }

                var requestId = Guid.NewGuid();
                cancelId = _nextCancelId++;

                var advRawReq = new OpcHdaAdviseRawRequest(requestId, transactionId, cancelId, opcHdaTags, startTime, interval, errors);

                try
                {
                    _adviseRawRequestsLock.EnterWriteLock();
                    _adviseRawRequests.Add(requestId, advRawReq);
                }
                finally
                {
                    _adviseRawRequestsLock.ExitWriteLock();
                }

                MonitoredTask.ExecuteTask(() => ProcessAdviseRawRequest(advRawReq), advRawReq.CancellationToken, $"ProcessAdviseRawRequest_{requestId}");

                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in AdviseRaw");
            }

            cancelId = 0;
            return E_FAIL;
        }

        /// <summary>
        /// No processed reads: every handle gets E_NOTIMPL and an empty item, and the call returns
        /// S_FALSE.
        /// </summary>
        public int ReadProcessed(DateTime startTime, DateTime endTime, TimeSpan interval, int[] serverHandles,
            int[] aggregates, out I_HDAPlugin.OPCHDAItem[] itemValues, out int[] errors)
        {
            errors = serverHandles.Select(s => E_NOTIMPL).ToArray();
            itemValues = serverHandles.Select(s => new I_HDAPlugin.OPCHDAItem{Count = 0}).ToArray();
            return S_FALSE;
        }

        /// <summary>
        /// Every handle gets E_NOTIMPL and no request is queued, so the cancel id is 0.
        /// </summary>
        public int ReadProcessed(int transactionId, DateTime startTime, DateTime endTime, TimeSpan interval,
            int[] serverHandles,
            int[] aggregates, out int cancelId, out int[] errors)
        {
            errors = serverHandles.Select(s => E_NOTIMPL).ToArray();
            cancelId = 0;
            return S_FALSE;
        }

        public int AdviseProcessed(int transactionId, DateTime startTime, TimeSpan interval, int[] serverHandles,
            int[] aggregates,
            int numIntervals, out int cancelId, out int[] errors)
        {
            errors = serverHandles.Select(s => E_NOTIMPL).ToArray();
            cancelId = 0;
            return S_FALSE;
        }

        /// <summary>
        /// Same handle checks as the synchronous ReadRaw. Here, a NODATA result from
        /// GetOpcHdaItemAtTime also turns the return value into S_FALSE.
        /// </summary>
        public int ReadAtTime(DateTime[] timeStamps, int[] serverHandles, out I_HDAPlugin.OPCHDAItem[] itemValues, out int[] errors)
        {
            errors = null;
            itemValues = new I_HDAPlugin.OPCHDAItem[serverHandles.Length];

            try
            {
                var retVal = S_OK;
                for (var i = 0; i < serverHandles.Length; ++i)
                {
                    if (_opcHdaTags.TryGetValue(serverHandles[i], out var opcHdaTag))
                    {
                        if (opcHdaTag.ClientId != null && opcHdaTag.DataEntity != null)
                        {
                            itemValues[i] = GetOpcHdaItemAtTime(timeStamps, opcHdaTag, out var error);

                            if (error == null)
                            {
                                continue;
                            }

                            if (errors == null)
                            {
                                errors = new int[serverHandles.Length];
                            }

                            errors[i] = error.Value;
                            retVal = S_FALSE;
                            continue;
                        }
                    }

                    if (errors == null)
                    {
                        errors = new int[serverHandles.Length];
                    }

                    errors[i] = OPC_E_INVALIDHANDLE;
                    retVal = S_FALSE;
                }

                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in ReadAtTime (sync)");
            }

            return E_FAIL;
        }

        /// <summary>
        /// Returns as soon as the request is queued. The worker computes values from the cloned
        /// tags, raises ReadComplete and then removes the request.
        /// </summary>
        public int ReadAtTime(int transactionId, DateTime[] timeStamps, int[] serverHandles, out int cancelId, out int[] errors)
        {
            errors = null;

            try
            {
                var retVal = GetOpcHdaTags(serverHandles, out var opcHdaTags, out errors, out var dataEntityIdentifiers);

                // If there are no OPC tags, quit
                if (!dataEntityIdentifiers.Any())
                {
                    cancelId = 0;
                    return S_FALSE;
                }

                var requestId = Guid.NewGuid();
                cancelId = _nextCancelId++;
                var readAtTimeReq = new OpcHdaReadAtTimeAsyncRequest(requestId, transactionId, cancelId, timeStamps, opcHdaTags, errors);

                try
                {
                    _readAtTimeAsyncRequestsLock.EnterWriteLock();
                    _readAtTimeAsyncRequests.Add(requestId, readAtTimeReq);
                }
                finally
                {
                    _readAtTimeAsyncRequestsLock.ExitWriteLock();
                }

                MonitoredTask.ExecuteTask(() => ProcessReadAtTimeAsycRequest(readAtTimeReq), readAtTimeReq.CancellationToken, $"ProcessAdviseRawRequest_{requestId}");

                return retVal;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in ReadAtTime (async)");
            }

            cancelId = 0;
            return E_FAIL;
        }

        /// <summary>
        /// Not supported: every handle gets E_NOTIMPL and an empty modified item.
        /// </summary>
        public int ReadModified(DateTime startTime, DateTime endTime, int numValues, int[] serverHandles, out I_HDAPlugin.OPCHDAModifiedItem[] itemValues, out int[] errors)
        {
            errors = serverHandles.Select(s => E_NOTIMPL).ToArray();
            itemValues = serverHandles.Select(s => new I_HDAPlugin.OPCHDAModifiedItem { Count = 0 }).ToArray();
            return S_FALSE;
        }

        public int ReadModified(int transactionId, DateTime startTime, DateTime endTime, int numValues,
            int[] serverHandles, out int cancelId, out int[] errors)
        {
            errors = serverHandles.Select(s => E_NOTIMPL).ToArray();
            cancelId = 0;
            return S_FALSE;
        }

        /// <summary>
        /// Delegates to the private overload and drops its client id. An unknown or unregistered
        /// handle comes back as OPC_E_INVALIDHANDLE for the whole call, with null arrays.
        /// Exceptions become E_FAIL with both outputs null.
        /// </summary>
        public int ReadAttribute(DateTime startTime, DateTime endTime, int serverHandle, int[] attributeIDs, out I_HDAPlugin.OPCHDAAttribute[] attributeValues, out int[] errors)
        {
            int retVal;

            try
            {
                retVal = ReadAttribute(startTime, endTime, serverHandle, attributeIDs, out attributeValues, out errors, out _);
            }
            catch (Exception ex)
            {
                errors = null;
                attributeValues = null;

                _logger.Error(ex, "Error in ReadAttribute (sync)");
                retVal = E_FAIL;
            }

            return retVal;
        }

        /// <summary>
        /// The handle is not checked before queuing, so this returns S_OK even for a bad handle.
        /// The worker then reports the failure through ReadAttributeComplete's return value.
        /// </summary>
        public int ReadAttribute(int transactionId, DateTime startTime, DateTime endTime, int serverHandle,
            int[] attributeIDs, out int cancelId, out int[] errors)
        {
            errors = null;
            try
            {
                var requestId = Guid.NewGuid();

                cancelId = _nextCancelId++;
                var readAttributeReq = new OpcHdaReadAttributeAsyncRequest(requestId, transactionId, startTime, endTime, serverHandle, cancelId, attributeIDs, null);

                try
                {
                    _readAttributeAsyncRequestsLock.EnterWriteLock();
                    _readAttributeAsyncRequests.Add(requestId, readAttributeReq);
                }
                finally
                {
                    _readAttributeAsyncRequestsLock.ExitWriteLock();
                }

                MonitoredTask.ExecuteTask(() => ProcessReadAttributeAsyncRequest(readAttributeReq), readAttributeReq.CancellationToken, $"ProcessReadAttributeAsyncRequest_{requestId}");

                return S_OK;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when getting historical status");
            }

            cancelId = 0;
            return E_FAIL;
        }


        /// <summary>
        /// Looks for the id in the advise, raw, at-time and attribute dictionaries, in that order,
        /// and the first match handles it. A request that has already completed and been removed
        /// gives S_FALSE.
        /// </summary>
        public int CancelAsyncRead(int cancelId)
        {
            try
            {
                if (CancelAdviseRawRequest(cancelId))
                {
                    return S_OK;
                }

                if (CancelReadRawAsyncRequest(cancelId))
                {
                    return S_OK;
                }

                if (CancelReadAtTimeAsyncRequest(cancelId))
                {
                    return S_OK;
                }

                if (CancelReadAttributeAsyncRequest(cancelId))
                {
                    return S_OK;
                }

                return S_FALSE;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error when cancelling requests");
            }

            return E_FAIL;
        }

        /// <summary>
        /// Only the historical data handler is detached. Connection teardown happens in
        /// ShutdownSignal and in UpdateOpcHdaServerConfiguration.
        /// </summary>
        public void Dispose()
        {
            if (_lantariaServerController != null)
            {
                _lantariaServerController.HistoricalDataItemReceived -= OnServerControllerHistoricalDataItemReceived;
            }
        }

        #endregion

        #region Virtual Methods
        /// <summary>
        /// Override point for the IServerController used for a given server identifier.
        /// </summary>
        protected virtual IServerController GetServerController(ServerIdentifier serverIdentifier)
        {
            return new LantariaServerController(serverIdentifier);
        }

        /// <summary>
        /// Opens the database file named by ServerSystemConfiguration.DatabaseFileName and returns
        /// its configuration reader.
        /// </summary>
        protected virtual IOpcServerConfigurationReader GetOpcServerConfigurationReader()
        {
            return (new OpcServerDataAccessLayerManager(new FileInfo(ServerSystemConfiguration.DatabaseFileName))).ConfigurationAccess.GetReader();
        }
        #endregion



        #region Private Methods
        /// <summary>
        /// Validates the handle before the time range. Properties that do not depend on data return
        /// one current value stamped with UTC now and OPC_S_CURRENTVALUE. Data-dependent properties
        /// each run their own history query capped at MAX_RETURNED_VALUES, giving one value per
        /// row. Unknown attribute ids get a null entry and OPC_E_INVALIDATTRID, but the call still
        /// returns S_OK. For example, ids [static, dependent with 3 rows, unknown] give errors
        /// [OPC_S_CURRENTVALUE, S_OK, OPC_E_INVALIDATTRID] with counts 1, 3 and a null entry.
        /// </summary>
        private int ReadAttribute(DateTime startTime, DateTime endTime, int serverHandle, int[] attributeIDs, out I_HDAPlugin.OPCHDAAttribute[] attributeValues, out int[] errors, out int clientId)
        {
            clientId = 0;
            attributeValues = null;
            errors = null;

            if (_opcHdaTags.TryGetValue(serverHandle, out var opcHdaTag) == false ||
                opcHdaTag.ClientId == null ||
                opcHdaTag.DataEntity == null)
            {
                return OPC_E_INVALIDHANDLE;
            }

            // Passing int.MaxValue satisfies the numValues check in TryGetTimeRange, so the range
            // fails only when both times are DateTime.MinValue.
            if (!TryGetTimeRange(startTime, endTime, int.MaxValue, out var from, out var to, out var mostRecentFirst))
            {
                return E_FAIL;
            }

            clientId = (int) opcHdaTag.ClientId;

            attributeValues = new I_HDAPlugin.OPCHDAAttribute[attributeIDs.Length];
            errors = new int[attributeIDs.Length];

            for (var i = 0; i < attributeIDs.Length; ++i)
            {
                var attributeId = attributeIDs[i];
                var propertyInfo = opcHdaTag.Properties.FirstOrDefault(p => p.PropertyId == attributeId);

                if (propertyInfo != null)
                {
                    attributeValues[i] = new I_HDAPlugin.OPCHDAAttribute
                    {
                        AttributeID = attributeId,
                        Client = clientId
                    };

                    if (propertyInfo.IsDataDependent == false)
                    {
                        attributeValues[i].Count = 1;
                        attributeValues[i].AttributeValues = new object[] { opcHdaTag.GetPropertyValue(attributeId, null) };
                        attributeValues[i].TimeStamps = new[] { DateTime.Now.ToUniversalTime() }; 
                        errors[i] = OPC_S_CURRENTVALUE;
                        continue;
                    }

                    var items = _lantariaServerController.GetHistoricalData(from, to, opcHdaTag.DataEntity.Identifier,
                        MAX_RETURNED_VALUES, mostRecentFirst, out var hasFilteringInformation);

                    attributeValues[i].Count = items.Count;
                    attributeValues[i].AttributeValues = items.Select(di => opcHdaTag.GetPropertyValue(attributeId, di)).ToArray();
                    attributeValues[i].TimeStamps = items.Select(di => di.TimeStamp.ToUniversalTime()).ToArray();

                    if (hasFilteringInformation)
                    {
                        errors[i] = OPC_S_MOREDATA;
                    }
                    else
                    {
                        errors[i] = S_OK;
                    }
                }
                else
                {
                    attributeValues[i] = null;
                    errors[i] = OPC_E_INVALIDATTRID;
                }
            }

            return S_OK;
        }

        /// <summary>
        /// The current controller is torn down when the OPC configuration is gone or points at
        /// another server identifier. The tree is then rebuilt, and a new controller is created and
        /// connected when a configuration exists. The tree is built a second time only after a
        /// successful connection. If TryConnect fails, the controller stays subscribed and the tree
        /// stays empty until a ConfigurationChanged or ConnectionRecovered handler loads a
        /// configuration.
        /// </summary>
        private void UpdateOpcHdaServerConfiguration()
        {
            if (_lantariaServerController != null
                && (_opcServerConfiguration == null 
                    || !Equals(_opcServerConfiguration.ServerIdentifier, _lantariaServerController.ServerIdentifier)))
            {
                // Clearing the server configuration before UpdateOpcTree empties the tree, so no
                // tag keeps pointing at the old server's data entities.
                _lantariaServerConfiguration = null;
                _lantariaServerController.Dispose();
                _lantariaServerController.ConnectionLost -= OnServerControllerConnectionLost;
                _lantariaServerController.ConnectionRecovered -= OnServerControllerConnectionRecovered;
                _lantariaServerController.ConfigurationChanged -= OnServerControllerConfigurationChanged;
                _lantariaServerController.HistoricalDataItemReceived -= OnServerControllerHistoricalDataItemReceived;
                _lantariaServerController = null;
            }

            UpdateOpcTree();

            // This also covers the first Initialize call, when no controller exists yet.
            if (_opcServerConfiguration != null && _lantariaServerController == null)
            {
                _lantariaServerController = GetServerController(_opcServerConfiguration.ServerIdentifier);
                _lantariaServerController.ConnectionLost += OnServerControllerConnectionLost;
                _lantariaServerController.ConnectionRecovered += OnServerControllerConnectionRecovered;
                _lantariaServerController.ConfigurationChanged += OnServerControllerConfigurationChanged;
                _lantariaServerController.HistoricalDataItemReceived += OnServerControllerHistoricalDataItemReceived;

                if (_lantariaServerController.TryConnect())
                {
                    _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
                    UpdateOpcTree();
                }
            }
        }

        /// <summary>
        /// Nodes are generated only when both configurations are present. Measurement nodes are
        /// then grouped by data entity id, and the license check may empty that grouping.
        /// Controllers for entities that vanished are disposed. New entities get controllers, but
        /// an existing controller keeps the node list it was created with. Finally the handle map
        /// is rebuilt from all remaining controllers.
        /// </summary>
        private void UpdateOpcTree()
        {
            var treeRootNodes = _opcServerConfiguration != null && _lantariaServerConfiguration != null
                ? _opcServerConfiguration.GenerateOpcTree(_lantariaServerConfiguration, true)
                : Enumerable.Empty<OpcTreeNode>();

            // Update OPC tree
            RootOpcTreeNode = new RootOpcTreeNode { LocalTagName = "Root" };
            treeRootNodes.ForEach(n => RootOpcTreeNode.AddChild(n));

            // Enumerate measurement nodes
            var measurementOpcTreeNodes = new Dictionary<Guid, List<OpcTreeNode>>();
            // Fills the dictionary with data entity id to the tree nodes that refer to that
            // entity.
            FindMeasurementOpcTreeNodes(RootOpcTreeNode, measurementOpcTreeNodes);

            // Check license
            CheckLicense(measurementOpcTreeNodes);

            // Remove controllers that don't exist anymore
            foreach (var dataEntityController in _dataEntityControllers.Values.Where(c => measurementOpcTreeNodes.ContainsKey(c.DataEntityId) == false).ToArray())
            {
                dataEntityController.Dispose();
                _dataEntityControllers.Remove(dataEntityController.DataEntityId);
            }

            // Add new controllers
            foreach (var kvp in measurementOpcTreeNodes)
            {
                if (_dataEntityControllers.TryGetValue(kvp.Key, out var dataEntityController) == false)
                {
                    dataEntityController = new OpcHdaDataEntityController(kvp.Key, _opcTagHandleProvider, kvp.Value);
                    _dataEntityControllers.Add(dataEntityController.DataEntityId, dataEntityController);
                }
            }

            // Recompute OPC tags
            _opcHdaTags.Clear();
            // Dictionary.Add throws if two controllers yield the same TagId.
            _dataEntityControllers.SelectMany(kvp => kvp.Value.OpcHdaTags).ForEach(t => _opcHdaTags.Add(t.TagId, t));
        }

        /// <summary>
        /// All or nothing: if the license information cannot be read, or there are more entities
        /// than authorized, the dictionary is cleared and nothing is published. For example, 5
        /// authorized modules and 6 entities publish none.
        /// </summary>
        private static void CheckLicense(Dictionary<Guid, List<OpcTreeNode>> measurementOpcTreeNodes)
        {
            if (!LicenseManager.TryGetInformation<int>(OpcProductInfoParser.Instance, 0, out int authorizedModules) ||
                measurementOpcTreeNodes.Count > authorizedModules)
            {
                _logger.Warning("Only {0} OPC data entity ({1} defined) are allowed comparing to the license. Nothing will be published.", authorizedModules, measurementOpcTreeNodes.Count);
                measurementOpcTreeNodes.Clear();
            }
        }

        /// <summary>
        /// Builds an array parallel to serverHandles that holds a clone for each valid tag and null
        /// otherwise, plus the list of data entity identifiers. Requests work on these clones
        /// rather than on the shared instances in _opcHdaTags. The identifier list skips invalid
        /// handles, so its positions do not line up with serverHandles, and a handle given twice
        /// adds its identifier twice.
        /// </summary>
        private int GetOpcHdaTags(int[] serverHandles, out OpcHdaTag[] opcHdaTags, out int[] errors, out IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers)
        {
            int ret = S_OK;
            errors = null;
            var dEI = new List<ILantariaDataEntityIdentifier>();

            opcHdaTags = new OpcHdaTag[serverHandles.Length];

            for (var i = 0; i < serverHandles.Length; ++i)
            {
                if (_opcHdaTags.TryGetValue(serverHandles[i], out var opcHdaTag))
                {
                    if (opcHdaTag.ClientId != null && opcHdaTag.DataEntity != null)
                    {
                        opcHdaTags[i] = opcHdaTag.Clone();
                        dEI.Add(opcHdaTag.DataEntity.Identifier);
                        continue;
                    }
                }

                if (errors == null)
                {
                    errors = new int[serverHandles.Length];
                }

                errors[i] = OPC_E_INVALIDHANDLE;
                ret = S_FALSE;
            }

            dataEntityIdentifiers = dEI;

            return ret;
        }

        /// <summary>
        /// With no end time, the range runs from the start to UTC now in ascending order. With no
        /// start time, it runs from DateTime.MinValue to the end, most recent first. Both of these
        /// open cases also need numValues above 0. With both times set, a reversed pair is swapped
        /// and flagged most recent first. For example, start 10:00 and end 09:00 gives from 09:00,
        /// to 10:00, mostRecentFirst true. Both times at MinValue fail through the first branch.
        /// </summary>
        private bool TryGetTimeRange(DateTime startTime, DateTime endTime, int numValues, out DateTime from, out DateTime to, out bool mostRecentFirst)
        {
            if (endTime.Equals(DateTime.MinValue))
            {
                mostRecentFirst = false;
                from = startTime;
                to = DateTime.UtcNow;
                return numValues > 0 && !startTime.Equals(DateTime.MinValue);
            }

            if (startTime.Equals(DateTime.MinValue))
            {
                mostRecentFirst = true;
                from = DateTime.MinValue;
                to = endTime;
                return numValues > 0 && !endTime.Equals(DateTime.MinValue);
            }

            if (endTime < startTime)
            {
                from = endTime;
                to = startTime;
                mostRecentFirst = true;
            }
            else
            {
                from = startTime;
                to = endTime;
                mostRecentFirst = false;
            }

            return true;
        }

        /// <summary>
        /// Each requested timestamp gets its own near-timestamp query. An exact match is returned
        /// with the RAW flag. Otherwise the nearest earlier and later items are found, and two
        /// float values are interpolated with their combined quality flagged INTERPOLATED. Missing
        /// or non-float neighbours leave a null value. error becomes OPC_S_NODATA if any timestamp
        /// lacked data and is never reset. For example, timestamps [exact, after the last stored
        /// item] give qualities [q|RAW, OPCHDA_NODATA] and error OPC_S_NODATA.
        /// </summary>
        private I_HDAPlugin.OPCHDAItem GetOpcHdaItemAtTime(DateTime[] timeStamps, OpcHdaTag opcHdaTag, out int? error)
        {
            // Callers check client id and data entity before calling, so this throw guards only
            // direct misuse.
            if (opcHdaTag.ClientId == null || opcHdaTag.DataEntity == null)
            {
                throw new InvalidOperationException("Invalid OPC tag");
            }

            error = null;

            var nbStamps = timeStamps.Length;
            var itemValues = new I_HDAPlugin.OPCHDAItem
            {
                Count = nbStamps,
                Aggregate = I_HDAPlugin.OPCHDA_AGGREGATE.OPCHDA_NOAGGREGATE,
                Client = (int) opcHdaTag.ClientId,
                TimeStamps = timeStamps,
                Qualities = new int[nbStamps],
                DataValues = new object[nbStamps],
            };
            var dataValues = itemValues.DataValues;

            for (var i = 0; i < nbStamps; i++)
            {
                var items = _lantariaServerController.GetHistoricalDataNearTimestamp(timeStamps[i], opcHdaTag.DataEntity.Identifier);
                // DateTime.Equals compares ticks only, so an exact match requires the same tick
                // value regardless of DateTimeKind.
                var item = items.FirstOrDefault(d => d.TimeStamp.Equals(timeStamps[i]));

                if (item != null)
                {
                    itemValues.Qualities[i] = (int) item.Quality.ToOpcHdaQuality() | OPCHDA_RAW;
                    dataValues[i] = opcHdaTag.GetTagValue(item);
                    continue;
                }

                // previous is the latest item strictly before the timestamp, and next is the
                // earliest item strictly after it.
                var previousItem = items.OrderByDescending(di => di.TimeStamp).FirstOrDefault(di => di.TimeStamp < timeStamps[i]);
                var nextItem = items.OrderBy(di => di.TimeStamp).FirstOrDefault(di => di.TimeStamp > timeStamps[i]);

                if (previousItem != null && nextItem != null)
                {
                    var previousValue = opcHdaTag.GetTagValue(previousItem);
                    var nextValue = opcHdaTag.GetTagValue(nextItem);

                    if (previousValue is float a && nextValue is float b)
                    {
                        itemValues.Qualities[i] = (int) previousItem.Quality.GetGlobalQuality(nextItem.Quality).ToOpcHdaQuality() | OPCHDA_INTERPOLATED;
                        dataValues[i] = LantariaMath.Interpolate(timeStamps[i], previousItem.TimeStamp, nextItem.TimeStamp, a, b);
                    }
                    else
                    {
                        // Non-float neighbours cannot be interpolated; the quality is 0, not the
                        // OPCHDA_NODATA flag used in the else branch.
                        itemValues.Qualities[i] = 0;
                        dataValues[i] = null;
                        error = OPC_S_NODATA;
                    }
                }
                else
                {
                    itemValues.Qualities[i] = OPCHDA_NODATA;
                    dataValues[i] = null;
                    error = OPC_S_NODATA;
                }
            }

            return itemValues;
        }

        /// <summary>
        /// Loops until the request is cancelled, checking once per second whether Interval has
        /// passed since the last poll. Because lastReadTimestamp starts at MinValue, the first poll
        /// runs at once. Each poll reads, per entity, only the rows newer than the last delivered
        /// timestamp, in ascending order and capped at MAX_RETURNED_VALUES. It then raises one
        /// DataChanged for all handles.
        /// </summary>
        private void ProcessAdviseRawRequest(OpcHdaAdviseRawRequest request)
        {
            var lastReadTimestamp = DateTime.MinValue;

            while (!request.CancellationToken.IsCancellationRequested)
            {
                var now = DateTime.UtcNow;
                if (now - lastReadTimestamp >= request.Interval)
                {
                    lastReadTimestamp = now;

                    // When the request carries an errors array, NODATA marks are written into that
                    // same array and carry into later notifications. A locally created array
                    // starts fresh on each poll.
                    var errors = request.Errors;
                    var itemValues = new I_HDAPlugin.OPCHDAItem[request.OpcHdaTags.Length];

                    for (var i = 0; i < request.OpcHdaTags.Length; i++)
                    {
                        var opcHdaTag = request.OpcHdaTags[i];

                        if (opcHdaTag?.ClientId != null)
                        {
                            // DataEntity is not checked here because GetOpcHdaTags only clones
                            // tags that have one.
                            var lastReadTs = request.GetLastReadTimestamp(opcHdaTag.DataEntity.Identifier);

                            var items = _lantariaServerController.GetHistoricalData(
                                lastReadTs.AddMilliseconds(1), now,
                                opcHdaTag.DataEntity.Identifier, MAX_RETURNED_VALUES,
                                false,
                                out var hasFilteringInformation);

                            if (items.Any())
                            {
                                // Rows are requested in ascending order, so the last row is the
                                // newest one delivered.
                                request.SetLastReadTimestamp(opcHdaTag.DataEntity.Identifier, items.Last().TimeStamp);
                            }
                            else
                            {
                                if (errors == null)
                                {
                                    errors = new int[request.OpcHdaTags.Length];
                                }
                                errors[i] = OPC_S_NODATA;
                            }

                            itemValues[i] = new I_HDAPlugin.OPCHDAItem
                            {
                                Count = items.Count,
                                Aggregate = I_HDAPlugin.OPCHDA_AGGREGATE.OPCHDA_NOAGGREGATE,
                                Client = (int) opcHdaTag.ClientId,
                                TimeStamps = items.Select(item => item.TimeStamp).ToArray(),
                                Qualities = items.Select(item => (int) item.Quality.ToOpcHdaQuality()).ToArray(),
                                DataValues = items.Select(item => opcHdaTag.GetTagValue(item)).ToArray(),
                            };
                        }
                    }

                    var retVal = errors != null ? S_FALSE : S_OK;
                    DataChanged?.Invoke(this, new DataChangedEventArgs(request.OpcHdaClientTransactionId, retVal, itemValues.Length, itemValues, errors));
                }

                // The one-second sleep sets the polling granularity: an interval under a second
                // still fires about once per second, and a cancel is noticed within about a
                // second.
                Thread.Sleep(1000);
            }
        }


        /// <summary>
        /// Runs once. Tags that were invalid at request time are null here and keep their
        /// OPC_E_INVALIDHANDLE code from GetOpcHdaTags, with a null item. Removing the request
        /// after the event is harmless if a cancel already removed it.
        /// </summary>
        private void ProcessReadAtTimeAsycRequest(OpcHdaReadAtTimeAsyncRequest request)
        {
            var errors = request.Errors;
            var itemValues = new I_HDAPlugin.OPCHDAItem[request.OpcHdaTags.Length];

            for (var i = 0; i < request.OpcHdaTags.Length; i++)
            {
                var opcHdaTag = request.OpcHdaTags[i];

                if (opcHdaTag != null && opcHdaTag.ClientId != null && opcHdaTag.DataEntity != null)
                {
                    itemValues[i] = GetOpcHdaItemAtTime(request.Timestamps, opcHdaTag, out var error);

                    if (error != null)
                    {
                        if (errors == null)
                        {
                            errors = new int[request.OpcHdaTags.Length];
                        }

                        errors[i] = error.Value;
                    }
                }
            }

            var retVal = errors != null ? S_FALSE : S_OK;
            ReadComplete?.Invoke(this, new ReadCompletedEventArgs(request.OpcHdaClientTransactionId, retVal, itemValues.Length, itemValues, errors));

            try
            {
                _readAtTimeAsyncRequestsLock.EnterWriteLock();
                _readAtTimeAsyncRequests.Remove(request.RequestId);
            }
            finally
            {
                _readAtTimeAsyncRequestsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Runs the shared attribute logic once, reports the client id it found (0 on a handle
        /// failure) and then drops the request.
        /// </summary>
        private void ProcessReadAttributeAsyncRequest(OpcHdaReadAttributeAsyncRequest request)
        {
            var retVal = ReadAttribute(request.StartTime, request.EndTime, request.ServerHandle, request.AttributeIDs,
                out var attributeValues, out var errors, out var clientId);

            ReadAttributeComplete?.Invoke(this,
                new ReadAttributeCompletedEventArgs(request.OpcHdaClientTransactionId, retVal, clientId,
                    attributeValues?.Length ?? 0, attributeValues, errors));

            try
            {
                _readAttributeAsyncRequestsLock.EnterWriteLock();
                _readAttributeAsyncRequests.Remove(request.RequestId);
            }
            finally
            {
                _readAttributeAsyncRequestsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// The request is found under a read lock, and SingleOrDefault throws if two requests share
        /// the id. The token is cancelled, which stops the polling loop, and the request is removed
        /// under a write lock. CancelComplete is raised last.
        /// </summary>
        private bool CancelAdviseRawRequest(int cancelId)
        {
            OpcHdaAdviseRawRequest request;

            try
            {
                _adviseRawRequestsLock.EnterReadLock();

                // Find request with matching cancelId
                request = _adviseRawRequests.Values.SingleOrDefault(r => r.CancelId == cancelId);
            }
            finally
            {
                _adviseRawRequestsLock.ExitReadLock();
            }

            if (request == null)
            {
                return false;
            }

            request.Cancel();

            try
            {
                _adviseRawRequestsLock.EnterWriteLock();

                // Remove the request from the dictionnary
                _adviseRawRequests.Remove(request.RequestId);
            }
            finally
            {
                _adviseRawRequestsLock.ExitWriteLock();
            }

            CancelComplete?.Invoke(this, new CancelCompleteEventArgs(cancelId));

            return true;
        }

        /// <summary>
        /// Raw reads run on the server side, so cancelling means asking the controller to cancel
        /// the request id rather than signalling a token. Packets that arrive afterwards are logged
        /// as an unknown request id.
        /// </summary>
        private bool CancelReadRawAsyncRequest(int cancelId)
        {
            OpcHdaReadRawAsyncRequest request;

            try
            {
                _readRawAsyncRequestsLock.EnterReadLock();

                // Find request with matching cancelId
                request = _readRawAsyncRequests.Values.SingleOrDefault(r => r.CancelId == cancelId);
            }
            finally
            {
                _readRawAsyncRequestsLock.ExitReadLock();
            }

            if (request == null)
            {
                return false;
            }

            _lantariaServerController.CancelRequest(request.RequestId);

            try
            {
                _readRawAsyncRequestsLock.EnterWriteLock();

                // Remove the request from the dictionnary
                _readRawAsyncRequests.Remove(request.RequestId);
            }
            finally
            {
                _readRawAsyncRequestsLock.ExitWriteLock();
            }

            CancelComplete?.Invoke(this, new CancelCompleteEventArgs(cancelId));

            return true;
        }

        private bool CancelReadAtTimeAsyncRequest(int cancelId)
        {
            OpcHdaReadAtTimeAsyncRequest request;

            try
            {
                _readAtTimeAsyncRequestsLock.EnterReadLock();

                // Find request with matching cancelId
                request = _readAtTimeAsyncRequests.Values.SingleOrDefault(r => r.CancelId == cancelId);
            }
            finally
            {
                _readAtTimeAsyncRequestsLock.ExitReadLock();
            }

            if (request == null)
            {
                return false;
            }

            request.Cancel();

            try
            {
                _readAtTimeAsyncRequestsLock.EnterWriteLock();

                // Remove the request from the dictionnary
                _readAtTimeAsyncRequests.Remove(request.RequestId);
            }
            finally
            {
                _readAtTimeAsyncRequestsLock.ExitWriteLock();
            }

            CancelComplete?.Invoke(this, new CancelCompleteEventArgs(cancelId));

            return true;
        }

        private bool CancelReadAttributeAsyncRequest(int cancelId)
        {
            OpcHdaReadAttributeAsyncRequest request;

            try
            {
                _readAttributeAsyncRequestsLock.EnterReadLock();

                // Find request with matching cancelId
                request = _readAttributeAsyncRequests.Values.SingleOrDefault(r => r.CancelId == cancelId);
            }
            finally
            {
                _readAttributeAsyncRequestsLock.ExitReadLock();
            }

            if (request == null)
            {
                return false;
            }

            request.Cancel();

            try
            {
                _readAttributeAsyncRequestsLock.EnterWriteLock();

                // Remove the request from the dictionnary
                _readAttributeAsyncRequests.Remove(request.RequestId);
            }
            finally
            {
                _readAttributeAsyncRequestsLock.ExitWriteLock();
            }

            CancelComplete?.Invoke(this, new CancelCompleteEventArgs(cancelId));

            return true;
        }

        /// <summary>
        /// RegistryKey.CreateSubKey opens the key if it already exists, so Register can run again
        /// over existing entries. The caller owns and disposes the returned key.
        /// </summary>
        private RegistryKey CreateSubKey(RegistryKey key, string subKeyName)
        {
            if (subKeyName == null)
            {
                throw new ArgumentNullException(nameof(subKeyName));
            }

            if (string.IsNullOrEmpty(subKeyName))
            {
                throw new ArgumentException("The sub key name can't be empty");
            }

            var subKey = key.CreateSubKey(subKeyName);
            if (subKey == null)
            {
                throw new InvalidOperationException($"Can't create '{subKeyName}' registry key");
            }

            return subKey;
        }

        /// <summary>
        /// DeleteSubKeyTree throws when the subkey is missing. Here that is only logged, so
        /// unregistering a server that is not registered still completes.
        /// </summary>
        private void DeleteSubKey(RegistryKey key, string subKeyName)
        {
            try
            {
                key.DeleteSubKeyTree(subKeyName);
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Error when deleting registry key '{subKeyName}'");
            }
        }

        /// <summary>
        /// Opened writable, because Register and Unregister create and delete keys beneath it.
        /// </summary>
        private RegistryKey OpenSubKey(RegistryKey key, string subKeyNameOrPath)
        {
            var subKey = key.OpenSubKey(subKeyNameOrPath, true);
            if (subKey == null)
            {
                throw new InvalidOperationException($"Can't get '{subKeyNameOrPath}' registry key");
            }

            return subKey;
        }
        #endregion

        #region Events Handlers

        /// <summary>
        /// Packets are matched to their request under a read lock; unknown ids, such as those of
        /// cancelled requests, are logged and dropped. The request accumulates packets and reports
        /// when it is terminated. Only then is it removed and a single ReadComplete built from the
        /// collected data items, which are keyed by data entity identifier and carry their
        /// timestamps as keys.
        /// </summary>
        private void OnServerControllerHistoricalDataItemReceived(IServerController sender, HistoricalItemReceivedEventArgs<ILantariaDataItem> args)
        {
            OpcHdaReadRawAsyncRequest request;

            try
            {
                _readRawAsyncRequestsLock.EnterReadLock();

                if (!_readRawAsyncRequests.TryGetValue(args.RequestId, out request))
                {
                    _logger.Error("Unknown requestId");
                    return;
                }
            }
            finally
            {
                _readRawAsyncRequestsLock.ExitReadLock();
            }

            request.SetReceivedPacket(args.PacketNumber, args.PacketId, args.Items);

            if (request.RequestTerminated)
            {
                // Call historical complete
                try
                {
                    _readRawAsyncRequestsLock.EnterWriteLock();

                    _readRawAsyncRequests.Remove(args.RequestId);
                }
                finally
                {
                    _readRawAsyncRequestsLock.ExitWriteLock();
                }

                var itemValues = new I_HDAPlugin.OPCHDAItem[request.OpcHdaTags.Length];
                var errors = request.Errors;

                for (var i = 0; i < request.OpcHdaTags.Length; ++i)
                {
                    var opcHdaTag = request.OpcHdaTags[i];
                    if (opcHdaTag?.ClientId != null && request.DataItems.TryGetValue(opcHdaTag.DataEntity.Identifier, out var dataItems))
                    {
                        // The collected order is reversed when the client asked for most recent
                        // first.
                        var items = request.MostRecentFirst ? dataItems.Reverse() : dataItems;

                        itemValues[i] = new I_HDAPlugin.OPCHDAItem
                        {
                            Count = items.Count(),
                            Aggregate = I_HDAPlugin.OPCHDA_AGGREGATE.OPCHDA_NOAGGREGATE,
                            Client = (int)opcHdaTag.ClientId,
                            TimeStamps = items.Select(p => p.Key).ToArray(),
                            Qualities = items.Select(p => (int)p.Value.Quality.ToOpcHdaQuality()).ToArray(),
                            DataValues = items.Select(p => opcHdaTag.GetTagValue(p.Value)).ToArray()
                        };

                        if (request.HasMoreData.TryGetValue(opcHdaTag.DataEntity.Identifier,
                                out var hasMoreData) && hasMoreData)
                        {
                            if (errors == null)
                            {
                                errors = new int[request.OpcHdaTags.Length];
                            }

                            errors[i] = OPC_S_MOREDATA;
                        }
                    }
                    else
                    {
                        if (errors == null)
                        {
                            errors = new int[request.OpcHdaTags.Length];
                        }

                        errors[i] = OPC_E_INVALIDHANDLE;
                    }
                }

                // || binds tighter than ?:, so either a request error or cancel, or any per-item
                // code, yields S_FALSE.
                var ret = request.RequestErrorOrCancelled || (errors != null) ? S_FALSE : S_OK;
                ReadComplete?.Invoke(this, new ReadCompletedEventArgs(request.OpcHdaClientTransactionId, ret, itemValues.Length, itemValues, errors));
            }
        }


        /// <summary>
        /// Re-reads through the stored reader rather than the sender, and applies the result
        /// through the same path Initialize uses.
        /// </summary>
        private void OnOpcServerConfigurationChanged(IOpcServerConfigurationReader opcServerConfigurationReader, EventArgs args)
        {
            _logger.Information("The configuration of the OPC server has changed.");

            _opcServerConfiguration = _opcServerConfigurationReader.GetConfiguration();

            UpdateOpcHdaServerConfiguration();
        }

        /// <summary>
        /// Only the tree is rebuilt here; the existing connection is kept.
        /// </summary>
        private void OnServerControllerConfigurationChanged(object sender, EventArgs e)
        {
            _logger.Information("The configuration of the CymeDor server has changed.");

            _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
            UpdateOpcTree();
        }

        /// <summary>
        /// Only logs; the tree and the tags stay as they were.
        /// </summary>
        private void OnServerControllerConnectionLost(object sender, EventArgs e)
        {
            _logger.Warning("The connection to the CymeDor server has been lost.");
        }

        /// <summary>
        /// Reloads the active configuration and rebuilds the tree, which also fills an empty tree
        /// left by a failed first connection.
        /// </summary>
        private void OnServerControllerConnectionRecovered(object sender, EventArgs e)
        {
            _logger.Information("The connection to the CymeDor server has been recovered.");
            _lantariaServerConfiguration = _lantariaServerController.GetActiveConfiguration();
            UpdateOpcTree();
        }
        #endregion
    }
}
