/*
 * Holds the server's editable settings, each with a default value, a command-line option attribute
 * and an editor ordinal, and persists them as one element through a dedicated persistence manager.
 * The static constructor registers resources, the ProcessPriorityClass enum and the property
 * definition table with that manager. The getter and setter lambdas in that table are how the
 * engine reads and writes the properties despite their private setters. Load is the entry point:
 * it stores the repository in a static field, tries to read the configuration file, falls back to
 * a fresh default instance, and then writes the result back to the same file. The two priority
 * properties replace out-of-range input with their defaults instead of rejecting it.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using CommandLine;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public class EditableServerConfiguration : IEditableServerConfiguration, IDefinedObject
    {
        /// <summary>
        /// Serves both as the default and as the upper bound of the accepted range [1, 5] in the
        /// ProcessMemoryPriority setter, so changing it moves both.
        /// </summary>
        private const int DEFAULT_PROCESS_MEMORY_PRIORITY = 5;
        /// <summary>
        /// Default and upper bound of ProcessIoPriority's accepted range, which starts at 0 rather
        /// than 1; changing it moves both.
        /// </summary>
        private const int DEFAULT_PROCESS_IO_PRIORITY = 2;
        /// <summary>
        /// Static, so it is shared by all instances and overwritten by every Load call: the
        /// repository passed last is the one kept.
        /// </summary>
        private static IDataRepository _dataRepository;
        private int _processMemoryPriority;
        private int _processIoPriority;
        private static readonly Logger _logger = LoggerProvider.GetLogger ("Lantaria.Server.EditableServerConfiguration");

        /// <summary>
        /// Every instance returns the same static definition, which describes how the persistence
        /// engine reads and writes this object.
        /// </summary>
        public IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }
        /// <summary>
        /// Every editable property carries a distinct ConfigurationEditor ordinal in declaration
        /// order, from 0 here to 29 on DataLoggingEvaluatorsBufferSize.
        /// </summary>
        [Option('d', "Default") , ConfigurationEditor(0)]
        public string NetworkCardIpAddress { get; private set; } = "Default";
        [Option ("tcpipport", HelpText = "Network TCP port"), ConfigurationEditor(1)]
        public ushort TcpIpPort { get; private set; } = 55000;
        [Option("tcpipportfixed", HelpText = "Network TCP port of the new client connections"), ConfigurationEditor(2)]
        public bool IsTcpIpPortFixed { get; private set; }
        [Option ("workers", HelpText = "Number of queued concurrent workers"), ConfigurationEditor(3)]
        public int MaximumNumberOfQueuedWorker { get; private set; } = 30;
        [Option('t', "timetowaitwritefile", HelpText = "timetowaitwritefile"), ConfigurationEditor(4)]
        public int TimeToWaitInMillisecondBetweenFileFlush { get; private set; } = 20;
        [Option("timetowaitforkeepingfilealive", HelpText = "time to wait for keeping file alive"), ConfigurationEditor(5)]
        public int TimeToWaitInMillisecondBetweenFileFlushCycle { get; private set; } = 30000;
        [Option("eltetostandardfilesizebytes", HelpText = "Maximum standard data file size in bytes"), ConfigurationEditor(6)]
        public int MaximumDataStandardFileSizeInBytes { get; private set; } = 10 * 1024 * 1024;
        [Option("eltetovariablefilesizebytes", HelpText = "Maximum variable data file size in bytes"), ConfigurationEditor(7)]
        public int MaximumDataVariableFileSizeInBytes { get; private set; } = 30 * 1024 * 1024;
        [Option("maxeventsfilesizebytes", HelpText = "Maximum event file size in bytes"), ConfigurationEditor(8)]
        public int MaximumEventsFileSizeInBytes { get; private set; } = 10 * 1024 * 1024;
        [Option ("maxstatesfilesizebytes", HelpText = "Maximum states file size in bytes"), ConfigurationEditor(9)]
        public int MaximumStatesFileSizeInBytes { get; private set; } = 10 * 1024 * 1024;

        /// <summary>
        /// Associate an object type identifier with a different maximum standard file size.
        /// </summary>
        [ConfigurationEditor(10)]
        public Dictionary<string, int> MaximumStandardFileSizeInBytesOverridePerType { get; } = new Dictionary<string, int>();

        /// <summary>
        /// Associate an object type identifier with a different maximum variable size file size.
        /// </summary>
        [ConfigurationEditor(11)]
        public Dictionary<string, int> MaximumVariableSizeFileSizeInBytesOverridePerType { get; } = new Dictionary<string, int>();

        /// <summary>
        /// The setter never throws. Anything outside [1, 5] is logged as an error and replaced by
        /// 5, so a value of 7 or 0 from the file or an option is read back as 5.
        /// </summary>
        [Option("procmemprio", HelpText = "Memory priority of server processes. Allowed values are 1 to 5.")
         , ConfigurationEditor(12)]
        public int ProcessMemoryPriority
        {
            get
            {
                return _processMemoryPriority;
            }
            set
            {
                // Example: 0 fails value < 1 and 6 fails value > 5, so both end up as 5; 3 passes
                // both checks and is stored as is.
                if (value < 1 || value > DEFAULT_PROCESS_MEMORY_PRIORITY)
                {
                    _logger.Error ($"Process Memory Priority outside the range: {value} - Correct range: [1,{DEFAULT_PROCESS_MEMORY_PRIORITY}] - Default value restored: {DEFAULT_PROCESS_MEMORY_PRIORITY}.");
                    _processMemoryPriority = DEFAULT_PROCESS_MEMORY_PRIORITY;                    
                }
                else
                {
                    _processMemoryPriority = value;
                }
            }
        }
        /// <summary>
        /// Accepts 0 to 2 inclusive. As with the memory priority, an out-of-range value is logged
        /// and replaced by the default 2 instead of being rejected.
        /// </summary>
        [Option("procioprio", HelpText = "IO priority of server processes. Allowed values are 0 to 2.")
         , ConfigurationEditor(13)]
        public int ProcessIoPriority
        {
            get
            {
                return _processIoPriority;
            }
            set
            {
                // Example: -1 and 3 both become 2, while 0 is kept; unlike the memory priority, 0
                // is a storable value here.
                if (value < 0 || value > DEFAULT_PROCESS_IO_PRIORITY)
                {
                    _logger.Error($"Process IO Priority outside the range: {value} - Correct range: [1,{DEFAULT_PROCESS_IO_PRIORITY}] - Default value restored: {DEFAULT_PROCESS_IO_PRIORITY}.");
                    _processIoPriority = DEFAULT_PROCESS_IO_PRIORITY;
                }
                else
                {
                    _processIoPriority = value;
                }
            }
        }

        /// <summary>
        /// Defaults to High. ProcessPriorityClass is the System.Diagnostics enum and is registered
        /// with this class's persistence registry in the static constructor.
        /// </summary>
        [Option('p', "proccpuprio", HelpText = "CPU priority class of server processes. Allowed values are: Idle, BelowNormal, Normal, AboveNormal, High, RealTime. Value specified on runtime will override this setting.") 
        , ConfigurationEditor(14)]
        public ProcessPriorityClass ProcessCpuPriority { get; private set; } = ProcessPriorityClass.High;
        [Option("tempfilequick", HelpText = "Temporary files default location on quick storage"), ConfigurationEditor(15)]
        public string TemporaryFilesDefaultLocation { get; private set; }
        [Option("UseCacheForMostRecentFiles", HelpText = "Cache for most recent files"), ConfigurationEditor(16)]
        public bool UseCacheForMostRecentFiles { get; private set; }
        [Option("CacheTimeout", HelpText = "Cache timeout"), ConfigurationEditor(17)]
        public TimeSpan CacheTimeout { get; private set; } = TimeSpan.FromMinutes(15);
        [Option("PurgeFrequency", HelpText = "Purge frequency"), ConfigurationEditor(18)]
        public TimeSpan PurgeFrequency { get; private set; } = TimeSpan.FromMinutes(15);
        [Option("TimeoutForCompressionProcess", HelpText = "External compression process timeout"), ConfigurationEditor(19)]
        public TimeSpan TimeoutForCompressionProcess { get; private set; } = TimeSpan.FromHours(1);
        [Option("InterProcessSynchronization", HelpText = "Use inter-process synchronization"), ConfigurationEditor(20)]
        public bool IsInterProcessSynchronizationEnabled { get; private set; } = true;
        [Option("MinimumFreeSpaceOnDisk", HelpText = "Minimum free space on disk"), ConfigurationEditor(21)]
        public long MinimumFreeSpaceOnDisk { get; private set; } = 10737418240;
        [Option("GatewayPacketInterval", HelpText = "Interval between gateway packets in milliseconds"), ConfigurationEditor(22)]
        public TimeSpan IntervalBetweenGatewayPackets { get; private set; } = TimeSpan.FromMilliseconds(200);
        [Option("GatewayPacketSize", HelpText = "Gateway packet size in number of samples. Shall not be greater than 200."), ConfigurationEditor(23)]
        public int GatewayPacketSize { get; private set; } = 200;
        [Option("GatewayWithoutDataTimeout", HelpText = "Gateway without data timeout"), ConfigurationEditor(24)]
        public TimeSpan GatewayWithoutDataTimeout { get; private set; } = TimeSpan.FromHours(1);
        [Option("LiveDataGroupQueueSize", HelpText = "Live data group queue size"), ConfigurationEditor(25)]
        public int LiveDataGroupQueueSize { get; private set; } = 1024;
        [Option("AcknowledgeActiveConfigChangedTimeout", HelpText = "AcknowledgeActiveConfigChanged method call timeout (in seconds)"), ConfigurationEditor(26)]
        public TimeSpan AcknowledgeActiveConfigChangedTimeout { get; private set; } = TimeSpan.FromSeconds(20);
        [Option("OpcUaServerMinimumUpdateRate", HelpText = "OPC UA server minimum update rate (in ms)"), ConfigurationEditor(27)]
        public int OpcUaServerMinimumUpdateRate { get; private set; } = 1000;
        [Option("CopyOperationSummaryFileInJson", HelpText = "Copy operation summary file in Json"), ConfigurationEditor(28)]
        public bool CopyOperationSummaryFileInJson { get; private set; }
        [Option("DataLoggingEvaluatorsBufferSize", HelpText = "Data Logging Evaluators Buffer Size"), ConfigurationEditor(29)]
        public TimeSpan DataLoggingEvaluatorsBufferSize { get; private set; } = TimeSpan.FromSeconds(40);
        /// <summary>
        /// Maps each persisted property name to a getter and a setter lambda. The names come from
        /// nameof, so a rename keeps the stored name in step. Because the lambdas live inside the
        /// class, they can call the private setters, and values written to the two priority
        /// properties still pass through their range checks. Dictionary entries are added with Add,
        /// which throws on a key already present, and are removed by key. The final factory returns
        /// an instance that already holds every constructor and initializer default.
        /// </summary>
        public static PersistedElementDefinition<EditableServerConfiguration> PersistanceDefinition =
           new PersistedElementDefinition<EditableServerConfiguration>(
               "Editable server configuration",
               new IPropertyDefinition<EditableServerConfiguration>[]
               {
                   new ObjectDefinition<EditableServerConfiguration,string>(nameof (EditableServerConfiguration.NetworkCardIpAddress),
                       (m) => m.NetworkCardIpAddress,
                       (m,v)=>m.NetworkCardIpAddress=v),
                   new ObjectDefinition<EditableServerConfiguration,ushort>(nameof (EditableServerConfiguration.TcpIpPort),
                       (m) => m.TcpIpPort,
                       (m,v)=>m.TcpIpPort=v),
                   new ObjectDefinition<EditableServerConfiguration,bool>(nameof(EditableServerConfiguration.IsTcpIpPortFixed),
                       (m) => m.IsTcpIpPortFixed,
                       (m,v)=>m.IsTcpIpPortFixed=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.MaximumNumberOfQueuedWorker),
                       (m) => m.MaximumNumberOfQueuedWorker,
                       (m,v)=>m.MaximumNumberOfQueuedWorker=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.TimeToWaitInMillisecondBetweenFileFlush),
                       (m) => m.TimeToWaitInMillisecondBetweenFileFlush,
                       (m,v)=>m.TimeToWaitInMillisecondBetweenFileFlush=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.TimeToWaitInMillisecondBetweenFileFlushCycle),
                       (m) => m.TimeToWaitInMillisecondBetweenFileFlushCycle,
                       (m,v)=>m.TimeToWaitInMillisecondBetweenFileFlushCycle=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.MaximumDataStandardFileSizeInBytes),
                       (m) => m.MaximumDataStandardFileSizeInBytes,
                       (m,v)=>m.MaximumDataStandardFileSizeInBytes=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.MaximumDataVariableFileSizeInBytes),
                       (m) => m.MaximumDataVariableFileSizeInBytes,
                       (m,v)=>m.MaximumDataVariableFileSizeInBytes=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.MaximumEventsFileSizeInBytes),
                       (m) => m.MaximumEventsFileSizeInBytes,
                       (m,v)=>m.MaximumEventsFileSizeInBytes=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.MaximumStatesFileSizeInBytes),
                       (m) => m.MaximumStatesFileSizeInBytes,
                       (m,v)=>m.MaximumStatesFileSizeInBytes=v),
                   new DictionaryDefinition<EditableServerConfiguration,string,int>(nameof(EditableServerConfiguration.MaximumStandardFileSizeInBytesOverridePerType),
                       (m) => m.MaximumStandardFileSizeInBytesOverridePerType,
                       (m,vk,vv)=>m.MaximumStandardFileSizeInBytesOverridePerType.Add(vk,vv),
                       (n,k)=>n.MaximumStandardFileSizeInBytesOverridePerType.Remove(k)),
                   new DictionaryDefinition<EditableServerConfiguration,string,int>(nameof(EditableServerConfiguration.MaximumVariableSizeFileSizeInBytesOverridePerType),
                       (m) => m.MaximumVariableSizeFileSizeInBytesOverridePerType,
                       (m,vk,vv)=>m.MaximumVariableSizeFileSizeInBytesOverridePerType.Add(vk,vv),
                       (n,k)=>n.MaximumVariableSizeFileSizeInBytesOverridePerType.Remove(k)),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.ProcessMemoryPriority),
                       (m) => m.ProcessMemoryPriority,
                       (m,v)=>m.ProcessMemoryPriority=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.ProcessIoPriority),
                       (m) => m.ProcessIoPriority,
                       (m,v)=>m.ProcessIoPriority=v),
                   new ObjectDefinition<EditableServerConfiguration,ProcessPriorityClass>(nameof(EditableServerConfiguration.ProcessCpuPriority),
                       (m) => m.ProcessCpuPriority,
                       (m,v)=>m.ProcessCpuPriority=v),
                   new ObjectDefinition<EditableServerConfiguration,string>(nameof(EditableServerConfiguration.TemporaryFilesDefaultLocation),
                       (m) => m.TemporaryFilesDefaultLocation,
                       (m,v)=>m.TemporaryFilesDefaultLocation=v),
                   new ObjectDefinition<EditableServerConfiguration,bool>(nameof(EditableServerConfiguration.UseCacheForMostRecentFiles),
                       (m) => m.UseCacheForMostRecentFiles,
                       (m,v)=>m.UseCacheForMostRecentFiles=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.CacheTimeout),
                       (m) => m.CacheTimeout,
                       (m,v)=>m.CacheTimeout=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.PurgeFrequency),
                       (m) => m.PurgeFrequency,
                       (m,v)=>m.PurgeFrequency=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.TimeoutForCompressionProcess),
                       (m) => m.TimeoutForCompressionProcess,
                       (m,v)=>m.TimeoutForCompressionProcess=v),
                   new ObjectDefinition<EditableServerConfiguration,bool>(nameof(EditableServerConfiguration.IsInterProcessSynchronizationEnabled),
                       (m) => m.IsInterProcessSynchronizationEnabled,
                       (m,v)=>m.IsInterProcessSynchronizationEnabled=v),
                   new ObjectDefinition<EditableServerConfiguration,long>(nameof(EditableServerConfiguration.MinimumFreeSpaceOnDisk),
                       (m) => m.MinimumFreeSpaceOnDisk,
                       (m,v)=>m.MinimumFreeSpaceOnDisk=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.IntervalBetweenGatewayPackets),
                       (m) => m.IntervalBetweenGatewayPackets,
                       (m,v)=>m.IntervalBetweenGatewayPackets=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.GatewayPacketSize),
                       (m) => m.GatewayPacketSize,
                       (m,v)=>m.GatewayPacketSize=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.GatewayWithoutDataTimeout),
                       (m) => m.GatewayWithoutDataTimeout,
                       (m,v)=>m.GatewayWithoutDataTimeout=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.LiveDataGroupQueueSize),
                       (m) => m.LiveDataGroupQueueSize,
                       (m,v)=>m.LiveDataGroupQueueSize=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.AcknowledgeActiveConfigChangedTimeout),
                       (m) => m.AcknowledgeActiveConfigChangedTimeout,
                       (m,v)=>m.AcknowledgeActiveConfigChangedTimeout=v),
                   new ObjectDefinition<EditableServerConfiguration,int>(nameof(EditableServerConfiguration.OpcUaServerMinimumUpdateRate),
                       (m) => m.OpcUaServerMinimumUpdateRate,
                       (m,v)=>m.OpcUaServerMinimumUpdateRate=v),
                   new ObjectDefinition<EditableServerConfiguration,bool>(nameof(EditableServerConfiguration.CopyOperationSummaryFileInJson),
                       (m) => m.CopyOperationSummaryFileInJson,
                       (m,v)=>m.CopyOperationSummaryFileInJson=v),
                   new ObjectDefinition<EditableServerConfiguration,TimeSpan>(nameof(EditableServerConfiguration.DataLoggingEvaluatorsBufferSize),
                       (m) => m.DataLoggingEvaluatorsBufferSize,
                       (m,v)=>m.DataLoggingEvaluatorsBufferSize=v)

               },
               () => new EditableServerConfiguration ());

        /// <summary>
        /// Assigned only in the static constructor, which runs before any static member is used, so
        /// Load finds it set. Load uses it both to read and to write the file.
        /// </summary>
        public static PersistanceManager EditableServerConfigurationPersistanceManager;
        /// <summary>
        /// Built once from a constant GUID, so every run produces the same identifier.
        /// </summary>
        public static PackageIdentifier EditableServerConfigurationPackageIdentifier = PackageIdentifier.CreatePackageIdentifier (new Guid ("7403CCF3-6CB6-43C8-8CE4-26332780D378"));

        /// <summary>
        /// Static field initializers run before this body, so PersistanceDefinition is already
        /// built when it is registered below.
        /// </summary>
        static EditableServerConfiguration ()
        {   
            ResourceManager rm = new ResourceManager (typeof (EditableServerConfiguration));
            // Registered under "Editable server configuration", the same name given to the element
            // definition and the persistence manager.
            LantariaResourceHelper.RegisterResourceProvider ("Editable server configuration", rm);
            EditableServerConfigurationPersistanceManager = new PersistanceManager("Editable server configuration");
            // The enum is registered before the definition that contains the ProcessPriorityClass
            // property.
            EditableServerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterEnum<ProcessPriorityClass> ("ProcessPriorityClass");
            EditableServerConfigurationPersistanceManager.ElementDefinitionRegistry.RegisterDefinition (EditableServerConfiguration.PersistanceDefinition);
        }

        /// <summary>
        /// Sets the priority backing fields directly, bypassing the setters. Otherwise the
        /// zero-initialized _processMemoryPriority would start outside its range [1, 5].
        /// </summary>
        public EditableServerConfiguration ()
        {
            _processMemoryPriority = DEFAULT_PROCESS_MEMORY_PRIORITY;
            _processIoPriority = DEFAULT_PROCESS_IO_PRIORITY;
        }

        /// <summary>
        /// Throws ArgumentNullException on a null repository before anything is read. The loaded or
        /// default instance is saved back to the same relative path each time. A first run
        /// therefore creates the file with defaults, and later runs rewrite it with whatever the
        /// setters stored, including replaced priority values.
        /// </summary>
        public static EditableServerConfiguration Load(IDataRepository dataRepository)
        {
            _dataRepository = dataRepository ?? throw new ArgumentNullException("dataRepository");

            EditableServerConfiguration editableServerConfiguration;
            // A false return selects the fallback below. Exceptions raised inside the call are not
            // caught here and propagate out of Load.
            if (!_dataRepository.FilesAccess.TryLoadPersistedObject (_dataRepository.FilesAccess.GetRelativePath(FileIdentifier.EDITABLE_SERVERCONFIGURATION_FILE), EditableServerConfigurationPersistanceManager, out editableServerConfiguration,false))
            {
                // The fresh instance carries every default, for example TcpIpPort 55000,
                // ProcessMemoryPriority 5 and ProcessIoPriority 2.
                editableServerConfiguration = new EditableServerConfiguration();
                _logger.Warning ("No editable server configuration file found. Using defaults");
            }
            // Runs on both paths, so when Load returns normally the file on disk matches the
            // returned object.
            _dataRepository.FilesAccess.SavePersistedObjectToDisk(EditableServerConfiguration.EditableServerConfigurationPersistanceManager, editableServerConfiguration, _dataRepository.FilesAccess.GetRelativePath(FileIdentifier.EDITABLE_SERVERCONFIGURATION_FILE));
            return editableServerConfiguration;           
        }

    }
}
