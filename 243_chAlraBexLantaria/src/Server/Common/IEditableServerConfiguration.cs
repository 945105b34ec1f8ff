using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents the configuration for the server.
/// </summary>
public interface IEditableServerConfiguration
{
    #region Properties

    /// <summary>
    /// The string expression of the network cart IP Address. Format is an IP address (IPv4 or IPv6).
    /// </summary>
    string NetworkCardIpAddress { get; }

    /// <summary>
    /// The IP port used to communicate to the LANTARIA server.
    /// </summary>
    ushort TcpIpPort { get; }

    /// <summary>
    /// Specifies whether the TCP/IP port is fixed or dynamic.
    /// </summary>
    bool IsTcpIpPortFixed { get; }

    /// <summary>
    /// Set the maximum number of queued worker in the work manager.
    /// </summary>
    int MaximumNumberOfQueuedWorker { get; }

    /// <summary>
    /// Set the time to wait between file flush, in milliseconds.
    /// </summary>
    int TimeToWaitInMillisecondBetweenFileFlush { get; }

    /// <summary>
    /// Gets the time to wait between file flush cycle in milliseconds.
    /// </summary>
    int TimeToWaitInMillisecondBetweenFileFlushCycle { get; }

    /// <summary>
    /// Gets the maximum size for datastream file
    /// </summary>
    int MaximumDataStandardFileSizeInBytes { get; }

    /// <summary>
    /// Gets the maximum size for datastream file
    /// </summary>
    int MaximumDataVariableFileSizeInBytes { get; }

    /// <summary>
    /// Gets the maximum size for events file
    /// </summary>
    int MaximumEventsFileSizeInBytes { get; }

    /// <summary>
    /// Gets the maximum size for states file
    /// </summary>
    int MaximumStatesFileSizeInBytes { get; }

    /// <summary>
    /// Gets the maximum size for standard file override per type.
    /// Key is the type of the data entity, value is the size
    /// in bytes.
    /// </summary>
    Dictionary<string, int> MaximumStandardFileSizeInBytesOverridePerType { get; }

    /// <summary>
    /// Gets the priority of process for memory in range [0, 5]. Override the default values
    /// </summary>
    int ProcessMemoryPriority { get; }

    /// <summary>
    /// Gets the priority of process for IO (disk and network) in range [0, 5]. Override the default values
    /// </summary>
    int ProcessIoPriority { get; }

    /// <summary>
    /// Gets the priority of process for CPU. Override the default values
    /// </summary>
    ProcessPriorityClass ProcessCpuPriority { get; }

    /// <summary>
    /// Gets the default location of the temporary files
    /// </summary>
    string TemporaryFilesDefaultLocation { get; }

    /// <summary>
    /// Gets a value indicating whether to use a cache of recently generated files.
    /// </summary>
    bool UseCacheForMostRecentFiles { get; }

    /// <summary>
    /// Gets timeout duration for the elements in the cache of recently generated files.
    /// </summary>
    TimeSpan CacheTimeout { get; }

    /// <summary>
    /// Gets the frequency at which the files in cache are checked for cleaning expired files.
    /// </summary>
    TimeSpan PurgeFrequency { get; }

    /// <summary>
    /// Gets the timeout for the compression process.
    /// </summary>
    TimeSpan TimeoutForCompressionProcess { get; }

    /// <summary>
    /// Gets a value indicating whether inter-process synchronization is enabled.
    /// </summary>
    bool IsInterProcessSynchronizationEnabled { get; }

    /// <summary>
    /// Gets the minimum free space on the disk of the repository.
    /// </summary>
    long MinimumFreeSpaceOnDisk { get; }

    /// <summary>
    /// Gets the interval between gateway packets.
    /// </summary>
    TimeSpan IntervalBetweenGatewayPackets { get; }

    /// <summary>
    /// Gets the packet size of gateway .
    /// </summary>
    int GatewayPacketSize { get; }

    /// <summary>
    /// Gets the timeout of gateway without data before being considered as a LAN error.
    /// </summary>
    TimeSpan GatewayWithoutDataTimeout { get; }

    /// <summary>
    /// Gets the size of the live data group queue.
    /// </summary>
    int LiveDataGroupQueueSize { get; }

    /// <summary>
    /// Gets the minimum update rate for the OPC UA server.
    /// </summary>
    int OpcUaServerMinimumUpdateRate { get; }

    /// <summary>
    /// Gets the timeout for having all clients acknowledge the change of the active configuration before
    /// timing out.
    /// </summary>
    TimeSpan AcknowledgeActiveConfigChangedTimeout { get; }

    /// <summary>
    /// Gets a value indicating whether all the LANTARIA describe data are copied to the operation summary file.
    /// </summary>
    bool CopyOperationSummaryFileInJson { get; }

    /// <summary>
    /// Minimum duration of the events to keep in the data loggin evaluators calculation buffer.
    /// </summary>
    TimeSpan DataLoggingEvaluatorsBufferSize { get; }

    #endregion
}
