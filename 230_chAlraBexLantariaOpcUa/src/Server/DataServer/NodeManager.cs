/*
 * Builds an OPC UA address space from the configuration tree and serves live values and raw
 * history for the data entities in it. CreateAddressSpace walks the tree once per configuration
 * view (Hardware, then Machinery) and puts each view under its own root folder beneath the Objects
 * folder. During the walk, two lookup tables are filled: one maps value node ids to their
 * configuration entity, and one maps entity identifiers to their built states. When a monitored
 * item is created on a mapped node, a provider live-data request starts, and its callback pushes
 * each incoming item into every state of that entity. Raw history reads are grouped by parent
 * entity and served in batches, with shared continuation points.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer
{
    #region Namespaces

    #endregion

    internal class NodeManager : Calrito.Opc.Ua.Server.NodeManager
    {
        #region Properties

        public IConfigurationRootNode RootNode { get; }

        #endregion

        #region Fields

        private readonly IOpcUaDataProvider _dataProvider;

        /// <summary>
        /// Filled in GenerateStateTree with every value node of each built entity state, so several
        /// node ids can point at one entity. CreateMonitoredItem reads it to decide what to stream.
        /// </summary>
        private readonly Dictionary<NodeId, IDataEntity> _nodeIdToDataEntityMapping =
            new Dictionary<NodeId, IDataEntity>();

        /// <summary>
        /// A list per identifier, because each pass of the tree walk that reaches the same entity
        /// adds another state. GenerateStateTree runs once per view, so an entity reached in both
        /// walks gets two states here and HandleLiveData updates both.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, List<DataEntityState>> _entityIdToStateMapping =
            new Dictionary<ILantariaDataEntityIdentifier, List<DataEntityState>>();

        /// <summary>
        /// Keyed by monitored item id, so each item owns its own provider request and deleting an
        /// item stops only that request.
        /// </summary>
        private readonly Dictionary<uint, Guid> _liveDataRequests =
            new Dictionary<uint, Guid>();

        /// <summary>
        /// Counter behind every numeric node id in this namespace. It is pre-incremented, so the
        /// first id issued is 1.
        /// </summary>
        private uint _nextNodeId;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// The base class gets exactly one namespace URI, which NamespaceIndex then refers to.
        /// Assigning this manager as the NodeIdFactory routes SDK node id creation through New, so
        /// those ids share the counter with GenerateNodeId.
        /// </summary>
        public NodeManager(IServerInternal server, ApplicationConfiguration configuration,
            IConfigurationRootNode rootNode, IOpcUaDataProvider dataProvider) :
            base(server, configuration, ["http://opcua.example/DataServer"])
        {
            _dataProvider = dataProvider;
            RootNode = rootNode;
            SystemContext.NodeIdFactory = this;
        }

        #endregion

        #region INodeIdFactory Member

        /// <summary>
        /// Ignores both the context and the node and hands out the next numeric id.
        /// </summary>
        public override NodeId New(ISystemContext context, NodeState node)
        {
            return GenerateNodeId();
        }

        #endregion

        #region NodeManager Members

        /// <summary>
        /// Builds both view trees while holding Lock, so no monitored item or live-data callback
        /// can see the mapping tables half filled. Each returned root folder is registered as a
        /// predefined node, together with its subtree.
        /// </summary>
        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (Lock)
            {
                AddPredefinedNode(SystemContext,
                    GenerateTree(ConfigurationView.Hardware, externalReferences));
                
                AddPredefinedNode(SystemContext,
                    GenerateTree(ConfigurationView.Machinery, externalReferences));
            }
        }

        /// <summary>
        /// Empties all three lookup tables under Lock, so later lookups by node id or entity
        /// identifier find nothing.
        /// </summary>
        public override void DeleteAddressSpace()
        {
            lock (Lock)
            {
                _entityIdToStateMapping.Clear();
                _nodeIdToDataEntityMapping.Clear();
                _liveDataRequests.Clear();
            }
        }

        /// <summary>
        /// The base class creates the item first, and a provider request is only started when that
        /// succeeds and the node is mapped. The publishing interval is in milliseconds, so 250.0
        /// becomes a 250 ms TimeSpan. If TryStartLiveData returns false, the item is still returned
        /// with a good status but nothing is recorded, and deleting it later only logs a warning.
        /// </summary>
        protected override ServiceResult CreateMonitoredItem(ServerSystemContext context, NodeHandle handle,
            uint subscriptionId,
            double publishingInterval, DiagnosticsMasks diagnosticsMasks, TimestampsToReturn timestampsToReturn,
            MonitoredItemCreateRequest itemToCreate, ref long globalIdCounter, out MonitoringFilterResult filterResult,
            out IMonitoredItem monitoredItem)
        {
            lock (Lock)
            {
                var result = base.CreateMonitoredItem(context, handle, subscriptionId, publishingInterval,
                    diagnosticsMasks, timestampsToReturn, itemToCreate, ref globalIdCounter, out filterResult,
                    out monitoredItem);

                if (StatusCode.IsGood(result.StatusCode))
                {
                    if (_nodeIdToDataEntityMapping.TryGetValue(handle.NodeId, out var dataEntity))
                    {
                        _logger.Trace("Creating monitored item for node {0}", handle.NodeId);

                        var monitoredItem2 = monitoredItem;
                        if (_dataProvider.TryStartLiveData(dataEntity, TimeSpan.FromMilliseconds(publishingInterval),
                                HandleLiveData, out var dataRequestId))
                        {
                            // Keyed by the item's own id, so each item owns its own request. The
                            // indexer overwrites any earlier entry for that id.
                            _liveDataRequests[monitoredItem2.Id] = dataRequestId;
                        }
                    }
                    else
                    {
                        _logger.Warning("Node {0} is not mapped to a data source", handle.NodeId);
                    }
                }
                else
                {
                    _logger.Warning($"Failed to create monitored item for node {handle.NodeId}");
                }

                return result;
            }
        }

        /// <summary>
        /// Callback handed to the provider in CreateMonitoredItem. It takes Lock so updates never
        /// interleave with address-space changes or item creation. Every state registered for the
        /// item's entity identifier receives the value; an identifier with no state only produces a
        /// warning.
        /// </summary>
        private void HandleLiveData(ILantariaDataItem lantariaDataItem)
        {
            lock (Lock)
            {
                if (_entityIdToStateMapping.TryGetValue(lantariaDataItem.EntityIdentifier, out var entityStates))
                {
                    foreach (var entityState in entityStates)
                    {
                        //Update Values.Value...
                        entityState.UpdateValue(lantariaDataItem);

                        //... and reset manually the ChangedMasks, otherwise these won't refresh
                        entityState.ClearChangeMasks(SystemContext, true);
                    }
                }
                else
                {
                    _logger.Warning("No state exists for identifier");
                }
            }
        }

        /// <summary>
        /// Stops the provider request and removes its entry before handing the deletion to the base
        /// class. The base deletion runs whether or not a request was found.
        /// </summary>
        protected override ServiceResult DeleteMonitoredItem(ServerSystemContext context, IMonitoredItem monitoredItem,
            NodeHandle handle)
        {
            lock (Lock)
            {
                if (_liveDataRequests.TryGetValue(monitoredItem.Id, out Guid dataRequestGuid))
                {
                    _dataProvider.StopLiveData(dataRequestGuid);
                    _liveDataRequests.Remove(monitoredItem.Id);
                }
                else
                {
                    _logger.Warning($"DeleteMonitoredItem for unknown monitored item Id {monitoredItem.ClientHandle}");
                }

                return base.DeleteMonitoredItem(context, monitoredItem, handle);
            }
        }

        /// <summary>
        /// Modified-history reads are not supported, so every requested node gets BadNoData. Raw
        /// reads are answered per entity group, and a failure inside one group marks only that
        /// group's nodes as failed. This method does not take Lock.
        /// </summary>
        protected override void HistoryReadRawModified(ServerSystemContext context, ReadRawModifiedDetails details,
            TimestampsToReturn timestampsToReturn, IList<HistoryReadValueId> nodesToRead,
            IList<HistoryReadResult> results, IList<ServiceResult> errors,
            List<NodeHandle> nodesToProcess, IDictionary<NodeId, NodeState> cache)
        {
            var stopWatch = Stopwatch.StartNew();
            var totalSamples = 0;

            if (details.IsReadModified)
            {
                foreach (var handle in nodesToProcess)
                {
                    errors[handle.Index] = StatusCodes.BadNoData;
                }

                return;
            }

            // Nodes are grouped by their parent entity so that one provider request serves all
            // requested items of that entity; nodes that are not a DataItemState fall into a group
            // without a parent.
            foreach (var nodeHandleGroup in nodesToProcess.GroupBy(n => (n.Node as DataItemState)?.Parent))
            {
                // Null when the group's key is null, that is, for nodes that are not a
                // DataItemState or whose parent is not a DataEntityState.
                var referenceState = nodeHandleGroup.Key as DataEntityState;
                HistoryReadRequest readRequest = null;

                try
                {
                    // Holds only handles that ValidateNode accepts, meaning handles that
                    // GetManagerHandle marked Validated.
                    var requestedEntityStates = new Dictionary<NodeHandle, DataItemState>();
                    foreach (var handle in nodeHandleGroup)
                    {
                        var node = ValidateNode(context, handle, cache);
                        if (node != null)
                        {
                            requestedEntityStates[handle] = (DataItemState)node;
                        }
                    }

                    // The continuation point is read from the group's node with the smallest
                    // NodeId. Every node of the group receives the same continuation point further
                    // down, so this deterministic pick finds it again in the next call.
                    var nodeToProcess = nodeHandleGroup.OrderBy(n => n.NodeId).First();

                    var historyReadValueId = nodesToRead[nodeToProcess.Index];
                    // A present continuation point resumes an earlier request. If it cannot be
                    // loaded, each validated node of the group gets BadContinuationPointInvalid
                    // and the group is skipped.
                    if (historyReadValueId.ContinuationPoint != null)
                    {
                        readRequest = HistoryReadRequest.LoadContinuationPoint(context,
                            historyReadValueId.ContinuationPoint);

                        if (readRequest == null)
                        {
                            foreach (var handle in nodeHandleGroup)
                            {
                                if (ValidateNode(context, handle, cache) != null)
                                {
                                    errors[handle.Index] = StatusCodes.BadContinuationPointInvalid;
                                }
                            }
                            continue;
                        }

                        readRequest.UpdateNodesToRead(nodesToProcess);
                    }
                    else
                    {
                        readRequest = CreateHistoryReadRequest(details, referenceState, requestedEntityStates);
                    }

                    // Each result pairs a node handle with that node's values for this batch. An
                    // empty batch is reported as GoodNoData rather than as an error.
                    foreach (var result in readRequest.RetrieveNextBatch(_dataProvider))
                    {
                        var historyData = new HistoryData();
                        historyData.DataValues.AddRange(result.Value);
                        errors[result.Key.Index] = historyData.DataValues.Any()
                            ? ServiceResult.Good
                            : StatusCodes.GoodNoData;
                        results[result.Key.Index].HistoryData = new ExtensionObject(historyData);

                        totalSamples += historyData.DataValues.Count;
                    }

                    // While data remains, one continuation point is stored on every handle of the
                    // group. Once all data is delivered, the request is disposed.
                    if (readRequest.HasMoreData)
                    {
                        var continuationPoint = readRequest.CreateContinuationPoint(context);

                        foreach (var handle in nodeHandleGroup)
                        {
                            results[handle.Index].ContinuationPoint = continuationPoint;
                        }
                    }
                    else
                    {
                        readRequest.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // An exception fails every node in the group alike and disposes the request if
                    // one was created. The loop then goes on with the next group.
                    foreach (var handle in nodeHandleGroup)
                    {
                        errors[handle.Index] = ServiceResult.Create(e, StatusCodes.BadUnexpectedError,
                            "Unexpected error reading raw history");
                    }

                    readRequest?.Dispose();

                    _logger.Error(e, "Unexpected error reading raw history");
                }
            }

            // Elapsed covers the whole call across all groups. The sample count only includes
            // groups that finished their batch.
            _logger.Information($"Reading history took {stopWatch.Elapsed} for {totalSamples} samples");
        }

        /// <summary>
        /// Returns null for node ids outside this namespace and for ids missing from
        /// PredefinedNodes. Handles are created already Validated, which is what lets ValidateNode
        /// return their Node without any lookup.
        /// </summary>
        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId,
            IDictionary<NodeId, NodeState> cache)
        {
            lock (Lock)
            {
                // quickly exclude nodes that are not in the namespace.
                if (!IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                NodeState node = null;
                if (PredefinedNodes != null && !PredefinedNodes.TryGetValue(nodeId, out node))
                {
                    return null;
                }

                var handle = new NodeHandle
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };

                return handle;
            }
        }

        /// <summary>
        /// The cache is not consulted. A node is returned only for handles marked Validated; any
        /// other handle yields null.
        /// </summary>
        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle,
            IDictionary<NodeId, NodeState> cache)
        {
            if (handle == null)
            {
                return null;
            }

            if (handle.Validated)
            {
                return handle.Node;
            }

            return null;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Creates the view's root folder and then walks the root configuration node's children as
        /// seen in that view. The walk attaches states to the folder directly, so the return values
        /// of GenerateStateTree are not used here.
        /// </summary>
        private FolderState GenerateTree(ConfigurationView view,
            IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            var rootFolder = CreateRootFolder(view.Name, externalReferences);

            foreach (var childNode in ((IConfigurationNode)RootNode).GetChildren(view))
            {
                GenerateStateTree(childNode, view, rootFolder);
            }

            return rootFolder;
        }

        /// <summary>
        /// Returns the top-level states this subtree produced under parent, which have already been
        /// registered as its children. Inactive nodes produce nothing. If an entity's state cannot
        /// be built, the node falls through and is handled like any other node. A node that is not
        /// displayed gets no folder, and its children are attached to parent instead. For example,
        /// a hidden group holding two entities returns both entity states, registered directly
        /// under parent. A displayed folder whose subtree produced nothing is never registered.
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
                var dataEntity = (IDataEntity)configurationNode;

                // GenerateNodeId is passed in as the factory's id source, so the entity's nodes
                // draw from the same counter as the rest of the namespace.
                if (DataEntityStateFactory.Instance.TryBuildDataEntityState(
                        SystemContext, GenerateNodeId, parent, dataEntity, out var dataEntityState))
                {
                    StateHelper.InstantiateNode(SystemContext, dataEntityState, NamespaceIndex,
                        dataEntityState.Name);
                    StateHelper.RegisterAsChild(parent, dataEntityState);

                    // Registers every value node of the state so that CreateMonitoredItem can
                    // resolve any of them back to this entity.
                    foreach (var valueNode in dataEntityState.GetValueNodes())
                    {
                        _nodeIdToDataEntityMapping[valueNode.NodeId] = dataEntity;
                    }

                    if (!_entityIdToStateMapping.TryGetValue(dataEntity.Identifier, out var entityStates))
                    {
                        entityStates = [];
                        _entityIdToStateMapping[dataEntity.Identifier] = entityStates;
                    }

                    entityStates.Add(dataEntityState);

                    return new[] { dataEntityState };
                }
            }

            ConfigurationNodeState configurationNodeState = null;
            if (IsConfigurationNodeDisplayed(configurationNode, view))
            {
                configurationNodeState = new ConfigurationNodeState(parent, configurationNode);
                StateHelper.InstantiateNode(SystemContext, configurationNodeState, NamespaceIndex,
                    configurationNodeState.Name);
            }

            var childStates = new List<BaseObjectState>();
            foreach (var configurationChildNode in configurationNode.GetChildren(view))
            {
                childStates.AddRange(GenerateStateTree(configurationChildNode, view,
                    configurationNodeState ?? parent));
            }

            // The folder is attached only once at least one child produced a state, so folders
            // whose subtrees are empty or inactive stay out of the address space.
            if (childStates.Any() && configurationNodeState is not null)
            {
                StateHelper.RegisterAsChild(parent, configurationNodeState);
                return new[] { configurationNodeState };
            }

            return childStates;
        }

        /// <summary>
        /// Nine node types are shown in every view, and Point nodes only in the Machinery view. A
        /// node hidden in the view is never shown, whatever its type.
        /// </summary>
        private bool IsConfigurationNodeDisplayed(IConfigurationNode configurationNode, ConfigurationView view)
        {
            var isConfigurationNodeDisplayed = !configurationNode.IsHidden(view) && (
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.HardwareGroup) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.HardwareDevice) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.Server) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.GatewayGroup) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.ProcessingBlock) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.Facility) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.MachineTrain) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.Machine) ||
                configurationNode.Type.Is(ConfigurationNodeTypeProvider.MachineComponent) ||
                (view.Equals(ConfigurationView.Machinery) && configurationNode.Type.Is(ConfigurationNodeTypeProvider.Point))
            );
            
            return isConfigurationNodeDisplayed;
        }

        /// <summary>
        /// The folder's string node id and browse name are the view name within this namespace. It
        /// is linked both ways: the forward Organizes reference from the Objects folder goes into
        /// externalReferences (the list is created if absent), and the inverse reference is stored
        /// on the folder itself.
        /// </summary>
        private FolderState CreateRootFolder(string folderName,
            IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            var rootFolder = new FolderState(null)
            {
                NodeId = new NodeId(folderName, NamespaceIndex),
                BrowseName = new QualifiedName(folderName, NamespaceIndex)
            };
            rootFolder.DisplayName = rootFolder.BrowseName.Name;
            rootFolder.TypeDefinitionId = ObjectTypeIds.FolderType;

            if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out var references))
            {
                externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
            }

            references.Add(new NodeStateReference(ReferenceTypeIds.Organizes, false, rootFolder.NodeId));
            rootFolder.AddReference(ReferenceTypeIds.Organizes, true, ObjectIds.ObjectsFolder);

            AddPredefinedNode(SystemContext, rootFolder);
            return rootFolder;
        }


        /// <summary>
        /// Pre-increments the shared counter: the first call returns numeric id 1, the next returns
        /// 2.
        /// </summary>
        private NodeId GenerateNodeId()
        {
            return new NodeId(++_nextNodeId, NamespaceIndex);
        }

        private HistoryReadRequest CreateHistoryReadRequest(ReadRawModifiedDetails details,
            DataEntityState entityState, Dictionary<NodeHandle, DataItemState> requestedEntityStates)
        {
            return new HistoryReadRequest(details, entityState, requestedEntityStates);
        }

        #endregion


        #region Private Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("OPCUA");

        #endregion
    }
}
