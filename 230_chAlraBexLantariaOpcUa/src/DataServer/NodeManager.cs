/*
 * Builds an OPC UA address space from a configuration tree, with one root folder per view
 * (Hardware, then Machinery) linked from the standard Objects folder, and serves live and
 * historical values for the data entity nodes in it. While the trees are built, each value
 * variable's node id is mapped to its data entity, and each entity identifier is mapped to the
 * states built for it. Creating a monitored item on a mapped node starts a live data request with
 * the provider. The provider calls back HandleLiveData, which pushes the value into every state of
 * that entity, and deleting the item stops its request. Raw history reads are batched per entity
 * and resumed through continuation points, and the lookup tables are guarded by the base class
 * Lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    /// <summary>
    /// OPC UA server NodeManager managing the configuration address space.
    /// </summary>
    public class NodeManager : Calrito.Opc.Ua.Server.NodeManager
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(NodeManager));
        private readonly IOpcUaDataProvider _dataProvider;
        /// <summary>
        /// Filled by GenerateStateTree with one entry per value variable of a data entity state.
        /// CreateMonitoredItem looks up the handle's node id here to decide whether live data can
        /// be started for that node.
        /// </summary>
        private readonly Dictionary<NodeId, IDataEntity> _nodeIdToDataEntityMapping = new Dictionary<NodeId, IDataEntity>();
        /// <summary>
        /// Each identifier maps to a list that grows by one every time a state is built for the
        /// same entity, for example once per view it appears in. HandleLiveData updates every state
        /// in the list.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, List<DataEntityState>> _entityIdToStateMapping = new Dictionary<ILantariaDataEntityIdentifier, List<DataEntityState>>();
        /// <summary>
        /// Maps a monitored item id to its live data request, so each item's request is stopped
        /// when that item is deleted.
        /// </summary>
        private readonly Dictionary<uint, Guid> _liveDataRequests = new Dictionary<uint, Guid>();
        /// <summary>
        /// Counter behind GenerateNodeId. It is pre-incremented, so the first id issued is 1, and
        /// DeleteAddressSpace does not reset it.
        /// </summary>
        private uint _nextNodeId;

        #endregion

        #region Properties

        /// <summary>
        /// Configuration tree whose children, per view, seed GenerateTree.
        /// </summary>
        public IConfigurationRootNode RootNode { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the node manager.
        /// </summary>
        public NodeManager(IServerInternal server, ApplicationConfiguration configuration, IConfigurationRootNode rootNode,
            IOpcUaDataProvider dataProvider)
            : base(server, configuration, new[] { DataServerNamespaceNameProvider.PreviousNamespaceName })
        {
            _dataProvider = dataProvider;
            RootNode = rootNode;
            // With this manager as the node id factory, nodes created through SystemContext get
            // numeric ids from New. New draws from the same counter as the GenerateNodeId delegate
            // handed to the state factory, so the two never collide.
            SystemContext.NodeIdFactory = this;
        }

        /// <summary>
        /// Ignores the node and returns the next numeric id from the shared counter.
        /// </summary>
        public override NodeId New(ISystemContext context, NodeState node)
        {
            return GenerateNodeId();
        }
        #endregion

        #region NodeManager members

        /// <summary>
        /// Does any initialization required before the address space can be used.
        /// The externalReferences is an out parameter that allows the node manager to link to nodes
        /// in other node managers. For example, the 'Objects' node is managed by the CoreNodeManager and
        /// should have a reference to the root folder node(s) exposed by this node manager.  
        /// </summary>
        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            // Both trees are built under Lock because GenerateStateTree fills the mapping
            // dictionaries that monitored item and live data callbacks read under the same Lock.
            lock (Lock)
            {
                // The Hardware tree is built before the Machinery tree, and both share one id
                // sequence. Each root gets an Organizes reference from the Objects folder through
                // externalReferences.
                AddPredefinedNode(SystemContext, GenerateTree(ConfigurationView.Hardware, externalReferences));
                AddPredefinedNode(SystemContext, GenerateTree(ConfigurationView.Machinery, externalReferences));
            }
        }

	
        /// <summary>
        /// Frees any resources allocated for the address space.
        /// </summary>
        public override void DeleteAddressSpace()
        {
            lock (Lock)
            {
                // Clearing all three tables under one Lock means a concurrent callback sees either
                // the full tables or empty ones.
                _entityIdToStateMapping.Clear();
                _nodeIdToDataEntityMapping.Clear();
                _liveDataRequests.Clear();
            }
        }


        /// <summary>
        /// Creates a new monitored item.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="handle">The handle.</param>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <param name="publishingInterval">The publishing interval.</param>
        /// <param name="diagnosticsMasks">The diagnostics masks.</param>
        /// <param name="timestampsToReturn">The timestamps to return.</param>
        /// <param name="itemToCreate">The item to create.</param>
        /// <param name="globalIdCounter">The global id counter.</param>
        /// <param name="filterResult">The filter result.</param>
        /// <param name="monitoredItem">The monitored item.</param>
        protected override ServiceResult CreateMonitoredItem(
            ServerSystemContext context,
            NodeHandle handle,
            uint subscriptionId,
            double publishingInterval,
            DiagnosticsMasks diagnosticsMasks,
            TimestampsToReturn timestampsToReturn,
            MonitoredItemCreateRequest itemToCreate,
            ref long globalIdCounter,
            out MonitoringFilterResult filterResult,
            out IMonitoredItem monitoredItem)
        {
            lock (Lock)
            {
                // The base item is created first, and live data is only set up when that succeeds,
                // so a failed item never starts a provider request.
                ServiceResult result = base.CreateMonitoredItem(context, handle, subscriptionId, publishingInterval,
                    diagnosticsMasks, timestampsToReturn, itemToCreate, ref globalIdCounter, out filterResult,
                    out monitoredItem);
                if (StatusCode.IsGood(result.StatusCode))
                {
                    // Only value variables of data entities are in this map. Any other node in the
                    // namespace, such as a folder or property, still gets a monitored item but no
                    // live feed, and a warning is logged.
                    if (_nodeIdToDataEntityMapping.TryGetValue(handle.NodeId, out IDataEntity entity))
                    {
                        _logger.Trace("Setting up live data for node {nodeId}", handle.NodeId);
                        // The item's Id keys the request, which lets DeleteMonitoredItem find and
                        // stop it later.
                        IMonitoredItem addedMonitoredItem = monitoredItem;
                        // The publishing interval is in milliseconds and becomes the live data
                        // period, for example 500 becomes 0.5 s. If the provider refuses, nothing
                        // is stored, and deleting the item later only logs a warning.
                        if (_dataProvider.TryStartLiveData(entity, TimeSpan.FromMilliseconds(publishingInterval),
                            HandleLiveData, out Guid requestId))
                        {
                            // Assigned through the indexer, so an existing entry for the same item
                            // id is overwritten rather than throwing.
                            _liveDataRequests[addedMonitoredItem.Id] = requestId;
                        }
                    }
                    else
                    {
                        _logger.Warning("No data entity known for the node at the specified handle ({nodeId})", handle.NodeId);
                    }
                }
                else
                {
                    _logger.Warning($"Failed to create monitored item for node with id {handle.NodeId}");
                }
                // The base result is returned whether or not live data started, so a provider
                // refusal never fails item creation.
                return result;
            }
        }

        /// <summary>
        /// Callback passed to TryStartLiveData. It takes Lock because it reads the entity map and
        /// changes node values that the service handlers also use.
        /// </summary>
        private void HandleLiveData(ILantariaDataItem lantariaDataItem)
        {
            lock (Lock)
            {
                // The lookup is by the item's entity identifier. With no match the item is dropped
                // after a warning.
                if (!_entityIdToStateMapping.TryGetValue(lantariaDataItem.EntityIdentifier,
                    out List<DataEntityState> entityStates))
                {
                    _logger.Warning("Unable to find state for live data");
                    return;
                }

                foreach (DataEntityState state in entityStates)
                {
                    // Every state built for the entity gets the value. Passing true to
                    // ClearChangeMasks also clears the children, so the value variables below the
                    // entity state raise their change notifications.
                    state.UpdateValue(lantariaDataItem);
                    // force value change notifications to be send
                    state.ClearChangeMasks(SystemContext, true);
                }
            }
        }

        /// <summary>
        /// Deletes a monitored item.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="monitoredItem">The monitored item.</param>
        /// <param name="handle">The handle.</param>
        protected override ServiceResult DeleteMonitoredItem(
            ServerSystemContext context,
            IMonitoredItem monitoredItem,
            NodeHandle handle)
        {
            lock (Lock)
            {
                // Lookup is by monitored item, so deleting an item stops only that item's live
                // data.
                if (_liveDataRequests.TryGetValue(monitoredItem.Id, out Guid requestId))
                {
                    // The provider request is stopped before the entry is removed, so the id is
                    // not forgotten while its request still runs.
                    _dataProvider.StopLiveData(requestId);
                    _liveDataRequests.Remove(monitoredItem.Id);
                }
                else
                {
                    // This branch is reached by items on nodes without a data entity and by items
                    // whose live data start was refused; the base deletion still runs for them.
                    _logger.Warning($"Unknown monitored item with client handle {monitoredItem.ClientHandle}");
                }

                // The base deletion runs in both branches and its result is returned unchanged.
                return base.DeleteMonitoredItem(context, monitoredItem, handle);
            }
        }

        /// <summary>
        /// Processes a read raw history request.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="details"></param>
        /// <param name="timestampsToReturn"></param>
        /// <param name="nodesToRead"></param>
        /// <param name="results"></param>
        /// <param name="errors"></param>
        /// <param name="nodesToProcess"></param>
        /// <param name="cache"></param>
        protected override void HistoryReadRawModified(
            ServerSystemContext context,
            ReadRawModifiedDetails details,
            TimestampsToReturn timestampsToReturn,
            IList<HistoryReadValueId> nodesToRead,
            IList<HistoryReadResult> results,
            IList<ServiceResult> errors,
            List<NodeHandle> nodesToProcess,
            IDictionary<NodeId, NodeState> cache)
        {
            // Times the raw read for the final log line; the modified read branch returns before
            // that line.
            Stopwatch watch = Stopwatch.StartNew();
            int totalValues = 0;
            // Reading modified values is not served: every requested node gets BadNoData and
            // nothing else runs.
            if (details.IsReadModified)
            {
                foreach (NodeHandle handle in nodesToProcess)
                {
                    errors[handle.Index] = StatusCodes.BadNoData;
                }
                return;
            }

            // Nodes are grouped by parent entity so one request serves all value variables of an
            // entity; handles whose node is not a DataItemState fall into a group without a parent.
            foreach (IGrouping<NodeState, NodeHandle> group in nodesToProcess.GroupBy(n => (n.Node as DataItemState)?.Parent))
            {
                // The key is null for handles that are not DataItemState nodes, and the cast gives
                // null when the parent is not a DataEntityState; entityState is then null for that
                // group.
                DataEntityState entityState = group.Key as DataEntityState;
                HistoryReadRequest request = null;
                try
                {
                    // Only handles that ValidateNode accepts enter this map, which means only
                    // handles marked Validated by GetManagerHandle.
                    Dictionary<NodeHandle, DataItemState> requestedEntityStates = new Dictionary<NodeHandle, DataItemState>();
                    foreach (NodeHandle handle in group)
                    {
                        NodeState entityValue = ValidateNode(context, handle, cache);
                        if (entityValue != null)
                        {
                            // A validated node that is not a DataItemState makes this cast throw.
                            // The catch block then marks the whole group BadUnexpectedError.
                            requestedEntityStates[handle] = (DataItemState)entityValue;
                        }
                    }
                    // The continuation point is read from the handle with the lowest NodeId. This
                    // works because the same point is written to every handle of the group further
                    // down.
                    NodeHandle first = group.OrderBy(n => n.NodeId).First();
                    HistoryReadValueId nextToRead = nodesToRead[first.Index];
                    if (nextToRead.ContinuationPoint != null)
                    {
                        // A null result means the point could not be restored. Every valid handle
                        // in the group then gets BadContinuationPointInvalid, and the loop moves
                        // to the next group.
                        request = HistoryReadRequest.LoadContinuationPoint(context, nextToRead.ContinuationPoint);
                        if (request == null)
                        {
                            foreach (NodeHandle handle in group)
                            {
                                if (ValidateNode(context, handle, cache) != null)
                                {
                                    errors[handle.Index] = StatusCodes.BadContinuationPointInvalid;
                                }
                            }
                            continue;
                        }
                        // The restored request receives the whole nodesToProcess list to refresh
                        // its handles, not only this group's handles.
                        request.UpdateNodesToRead(nodesToProcess);
                    }
                    else
                    {
                        // With no continuation point, a fresh request is built for the entity and
                        // its validated value nodes.
                        request = CreateHistoryReadRequest(details, entityState, requestedEntityStates);
                    }
                    // Each call fetches one batch. A handle with values gets Good, and a handle
                    // whose batch is empty gets GoodNoData, for example zero values gives
                    // GoodNoData.
                    foreach (KeyValuePair<NodeHandle, IEnumerable<DataValue>> historyData in request.RetrieveNextBatch(_dataProvider))
                    {
                        HistoryData data = new HistoryData();
                        data.DataValues.AddRange(historyData.Value);
                        errors[historyData.Key.Index] = data.DataValues.Any() ? ServiceResult.Good : new ServiceResult(StatusCodes.GoodNoData);
                        results[historyData.Key.Index].HistoryData = new ExtensionObject(data);
                        totalValues += data.DataValues.Count;
                    }
                    // When data remains, one continuation point byte array is shared by every
                    // handle in the group, and the request is kept undisposed so the next call can
                    // load it.
                    if (request.HasMoreData)
                    {
                        byte[] continuationPoint = request.CreateContinuationPoint(context);
                        foreach (NodeHandle handle in group)
                        {
                            results[handle.Index].ContinuationPoint = continuationPoint;
                        }
                    }
                    else
                    {
                        // dispose request after use
                        request.Dispose();
                    }
                }
                catch (Exception e)
                {
                    foreach (NodeHandle handle in group)
                    {
                        errors[handle.Index] = ServiceResult.Create(e, StatusCodes.BadUnexpectedError, "Failed to execute read raw");
                    }

                    // The request is null when the failure happened before it was loaded or
                    // created.
                    request?.Dispose();

                    _logger.Error(e, "Failed to execute read raw history");
                }
            }
            // The value count sums the values across all groups of this call.
            _logger.Information($"HistoryRead took {watch.Elapsed}ms for {totalValues} values");
        }

        /// <summary>
        /// Finds the node identified by the specified node id.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="nodeId"></param>
        /// <param name="cache"></param>
        /// <returns></returns>
        protected override NodeHandle GetManagerHandle(
            ServerSystemContext context, 
            NodeId nodeId, 
            IDictionary<NodeId, NodeState> cache)
        {
            // The lookup runs under Lock because the predefined node table is also written during
            // CreateAddressSpace.
            lock (Lock)
            {
                // quickcheck that this is a node within our managed namespace.
                if (!IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                // look up the node in the predefined node cache.
                NodeState node = null;
                // An id missing from the predefined nodes yields null. If PredefinedNodes itself
                // is null, the handle is returned with a null Node.
                if (PredefinedNodes != null && !PredefinedNodes.TryGetValue(nodeId, out node))
                {
                    return null;
                }
                // Setting Validated here is what lets ValidateNode accept the handle without
                // further checks.
                return new NodeHandle
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };
            }
        }

        /// <summary>
        /// Validates a node handle.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="handle"></param>
        /// <param name="cache"></param>
        /// <returns></returns>
        protected override NodeState ValidateNode(
            ServerSystemContext context,
            NodeHandle handle,
            IDictionary<NodeId, NodeState> cache)
        {
            // not valid if no root.
            if (handle == null)
            {
                // A null handle is never valid.
                return null;
            }
            // check if previously validated.
            if (handle.Validated)
            {
                // The handle's Validated flag is the only check, and it is set by
                // GetManagerHandle.
                return handle.Node;
            }
            // A handle not marked validated is rejected, so the history read leaves it out of its
            // request.
            return null;
        }

        #endregion

        #region Node Creation Methods

        private FolderState GenerateTree(
            ConfigurationView view,
            IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            // The root folder's string node id and browse name are both the view name.
            FolderState root = CreateRootFolder(view.Name, externalReferences);
            foreach (IConfigurationNode configurationNode in RootNode.GetChildren(view))
            {
                // The returned states are not needed here because each child already attached
                // itself below the root or one of its descendants.
                GenerateStateTree(configurationNode, view, root);
            }
            return root;
        }

        /// <summary>
        /// Returns the topmost states produced for this subtree, which tells the caller whether
        /// anything was built. An inactive node and its whole subtree produce nothing.
        /// </summary>
        private IEnumerable<BaseObjectState> GenerateStateTree(IConfigurationNode configurationNode,
            ConfigurationView view, NodeState parent)
        {
            if (!configurationNode.IsActive)
            {
                return Enumerable.Empty<BaseObjectState>();
            }

            if (configurationNode.Type.Is(ConfigurationNodeTypeProvider.DataEntity))
            {
                // The node's type is a data entity, which is why it can be cast to IDataEntity
                // here.
                IDataEntity dataEntity = (IDataEntity) configurationNode;
                if (DataEntityStateFactory.Instance.TryBuildDataEntityState(
                    SystemContext,
                    GenerateNodeId,
                    parent,
                    dataEntity,
                    out DataEntityState folder))
                {
                    // The folder is instantiated before registration, so its name and node ids
                    // exist when it is linked under the parent.
                    StateHelper.InstantiateNode(SystemContext, folder, NamespaceIndex, folder.Name);
                    StateHelper.RegisterAsChild(parent, folder);

                    // Each value variable is mapped to the entity so monitored items on it can
                    // start live data.
                    foreach (BaseDataVariableState childNode in folder.GetValueNodes())
                    {
                        _nodeIdToDataEntityMapping[childNode.NodeId] = dataEntity;
                    }

                    if (!_entityIdToStateMapping.TryGetValue(dataEntity.Identifier, out List<DataEntityState> states))
                    {
                        states = new List<DataEntityState>();
                        _entityIdToStateMapping[dataEntity.Identifier] = states;
                    }
                    states.Add(folder);
                    // A built data entity ends recursion here, so its own configuration children
                    // are not walked.
                    return new[] { folder };
                }
            }

            // Reached for ordinary nodes and for data entities the factory could not build; both
            // are handled the same way from here on.
            ConfigurationNodeState configurationNodeState = null;
            // A displayed node becomes a folder that its children attach to. A node that is not
            // displayed passes its children up to its own parent, which flattens it out of the
            // tree.
            if (IsConfigurationNodeDisplayed(configurationNode, view))
            {
                configurationNodeState = new ConfigurationNodeState(parent, configurationNode);
                StateHelper.InstantiateNode(SystemContext, configurationNodeState, NamespaceIndex, configurationNodeState.Name);
            }

            List<BaseObjectState> states2 = new List<BaseObjectState>();
            foreach (IConfigurationNode child in configurationNode.GetChildren(view))
            {
                states2.AddRange(GenerateStateTree(child, view, configurationNodeState ?? parent));
            }
            // A displayed folder is registered with its parent only if some descendant produced a
            // state. For example, a device with no active data entity below it leaves no folder.
            if (states2.Any() && configurationNodeState != null)
            {
                StateHelper.RegisterAsChild(parent, configurationNodeState);
                return new[] { configurationNodeState };
            }

            // A node that is not displayed returns its children's states, which are already
            // parented to parent, or an empty list.
            return states2;
        }

        private bool IsConfigurationNodeDisplayed(IConfigurationNode configurationNode, ConfigurationView view)
        {
            // A node is shown if it is not hidden in the view and has one of the listed types;
            // Point nodes count only in the Machinery view.
            return !configurationNode.IsHidden(view) 
                && (configurationNode.Type.Is(ConfigurationNodeTypeProvider.HardwareGroup)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.HardwareDevice)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.Server)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.GatewayGroup)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.ProcessingBlock)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.FacilityUnit)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.MachineUnit)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.Shaft)
                    || configurationNode.Type.Is(ConfigurationNodeTypeProvider.BearingPlane)
                    || (view.Equals(ConfigurationView.Machinery) && configurationNode.Type.Is(ConfigurationNodeTypeProvider.Point))
                );
        }

        private FolderState CreateRootFolder(string folderName, IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            // A root folder has no parent state; instead it is linked from the Objects folder
            // below.
            FolderState folder = new FolderState(null);
            folder.NodeId = new NodeId(folderName, NamespaceIndex);
            folder.BrowseName = new QualifiedName(folderName, NamespaceIndex);
            folder.DisplayName = folder.BrowseName.Name;
            folder.TypeDefinitionId = ObjectTypeIds.FolderType;
            // The reference list for the Objects folder is created on first use and shared by both
            // root folders.
            if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out IList<IReference> references))
            {
                externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
            }
            // A forward Organizes reference from Objects and an inverse one on the folder keep
            // browsing working in both directions.
            references.Add(new NodeStateReference(ReferenceTypeIds.Organizes, false, folder.NodeId));
            folder.AddReference(ReferenceTypeIds.Organizes, true, ObjectIds.ObjectsFolder);
            AddPredefinedNode(SystemContext, folder);
            return folder;
        }

        private NodeId GenerateNodeId()
        {
            // Pre-incrementing gives numeric ids 1, 2, 3 and so on in this manager's namespace.
            return new NodeId(++_nextNodeId, NamespaceIndex);
        }

        private HistoryReadRequest CreateHistoryReadRequest(ReadRawModifiedDetails details, DataEntityState entityState, Dictionary<NodeHandle, DataItemState> requestedEntityStates)
        {
            // The entity state may be null for groups whose nodes have no DataEntityState parent.
            return new HistoryReadRequest(details, entityState, requestedEntityStates);
        }

        #endregion

    }
}
