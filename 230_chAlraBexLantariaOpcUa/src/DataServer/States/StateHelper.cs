/*
 * Builds and refreshes the OPC UA variable nodes that expose Lantaria data items. The Create
 * methods make analog, one-dimensional array and XY array item nodes, draw NodeIds from the
 * caller's generator and attach each node to its parent. The Update extension methods then convert
 * live values from the reference unit into the node's target unit and copy the item's timestamp
 * and quality. BuildHistoricDataItem does the same conversion for history reads but returns
 * DataValues. Every path maps quality through ConvertQualityToOpcStatusCode, so an unmapped
 * quality throws there.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;
using Opc.Ua;
using Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public static class StateHelper
    {
        /// <summary>
        /// Adds the child and an Organizes reference in both directions: forward from the parent
        /// and inverse on the child. This lets clients browse from either end.
        /// </summary>
        public static void RegisterAsChild(NodeState parentNode, BaseInstanceState child)
        {
            parentNode.AddChild(child);
            parentNode.AddReference(global::Opc.Ua.ReferenceTypeIds.Organizes, false, child.NodeId);
            child.AddReference(global::Opc.Ua.ReferenceTypeIds.Organizes, true, parentNode.NodeId);
        }
        
        public static void InstantiateNode(ServerSystemContext context, NodeState node, ushort namespaceIndex, string name)
        {
            // The NodeId is null and the last argument asks the SDK to assign node ids. The browse
            // name is placed in the given namespace index.
            node.Create(context, null, new QualifiedName(name, namespaceIndex), null, true);
        }

        /// <summary>
        /// Creates a different kind of analog item state which is able to carry the rectifier as a property.
        /// </summary>
        /// <returns>The new created node state.</returns>
        public static LantariaAnalogItemState<T> CreateAnalogValueNode<T>(NodeState parent, Func<NodeId> nodeIdGenerator, string valueNodeName, ISystemContext systemContext, Unit unit, float minRange, float maxRange, Rectifier rectifier = null, double minimumSamplingRate = 100d, byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead, bool historizing = true)
        {
            // This is constructed before Create so that a rectifier property, if one is added, is
            // already a child when the node is created.
            var itemState = new LantariaAnalogItemState<T>(nodeIdGenerator, parent, rectifier);
            itemState.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            itemState.MinimumSamplingInterval = minimumSamplingRate;
            // AccessLevel and UserAccessLevel get the same value. The default CurrentRead |
            // HistoryRead makes the node readable and historizable but not writable.
            itemState.AccessLevel = accessLevel;
            itemState.UserAccessLevel = accessLevel;
            itemState.Historizing = historizing;
            // The unit's namespace here is LantariaEnvironment.OpcUaNamespaceUri. The array
            // builders below use DefaultLantariaNamespaceUri instead.
            itemState.EngineeringUnits.Value = new EUInformation(unit.Symbol, unit.Name, LantariaEnvironment.OpcUaNamespaceUri);
            // The OPC UA Range constructor takes high first, then low. For example, minRange 0 and
            // maxRange 400 give Range(400, 0), which is High 400 and Low 0.
            itemState.EURange.Value = new Range(maxRange, minRange);
            // The node joins the parent's children only after all attributes are set. Unlike
            // RegisterAsChild, no Organizes references are added.
            parent.AddChild(itemState);
            return itemState;
        }

        public static XYArrayItemState CreateArrayItemState(NodeState parent, Func<NodeId> nodeIdGenerator, string valueNodeName, ISystemContext systemContext, Unit xUnit, float minXRange, float maxXRange, string xAxisTitle, Unit yUnit, float minYRange, float maxYRange, string yAxisTitle, double minimumSamplingRate = 100d, byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead, bool historizing = true)
        {
            // Only unpacks each Unit into its Symbol and Name and passes them on to the
            // string-based overload.
            return CreateArrayItemState(parent, nodeIdGenerator, valueNodeName, systemContext, xUnit.Symbol, xUnit.Name,
                minXRange, maxXRange, xAxisTitle, yUnit.Symbol, yUnit.Name, minYRange, maxYRange, yAxisTitle,
                minimumSamplingRate, accessLevel, historizing);
        }
        
        public static XYArrayItemState CreateArrayItemState(NodeState parent, Func<NodeId> nodeIdGenerator, string valueNodeName, ISystemContext systemContext, string shortXUnitName, string longXUnitName, float minXRange, float maxXRange, string xAxisTitle, string shortYUnitName, string longYUnitName, float minYRange, float maxYRange, string yAxisTitle, double minimumSamplingRate = 100d, byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead, bool historizing = true)
        {
            var itemState = new XYArrayItemState(parent);
            itemState.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            itemState.MinimumSamplingInterval = minimumSamplingRate;
            itemState.AccessLevel = accessLevel;
            itemState.UserAccessLevel = accessLevel;
            itemState.Historizing = historizing;
            // The Y unit goes into the node's EngineeringUnits, and EURange and Title also take the Y
            // values. XAxisDefinition is filled from the X unit, range and title.
            itemState.EngineeringUnits.Value = new EUInformation(shortYUnitName, longYUnitName, LantariaEnvironment.DefaultLantariaNamespaceUri);
            itemState.EURange.Value = new Range(maxYRange, minYRange);
            itemState.Title.Value = yAxisTitle;
            // The X axis keeps the same high-then-low Range order as the Y range.
            itemState.XAxisDefinition.Value = new AxisInformation()
            {
                EngineeringUnits = new EUInformation(shortXUnitName, longXUnitName, LantariaEnvironment.DefaultLantariaNamespaceUri),
                EURange = new Range(maxXRange, minXRange),
                Title = xAxisTitle,
            };
            parent.AddChild(itemState);
            
            return itemState;
        }
        
        /// <summary>
        /// AccessLevel, UserAccessLevel and Historizing are set the same way as in
        /// CreateAnalogValueNode. The unit is written under DefaultLantariaNamespaceUri.
        /// </summary>
        public static ArrayItemState<T> CreateOneDimensionArrayItemState<T>(NodeState parent, Func<NodeId> nodeIdGenerator, string valueNodeName, ISystemContext systemContext, Unit unit, float minRange, float maxRange, string title, Rectifier rectifier = null, double minimumSamplingRate = 100d, byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead, bool historizing = true)
        {
            // Built as LantariaArrayItemState so a rectifier can be attached. It is returned through
            // its ArrayItemState base type.
            var itemState = new LantariaArrayItemState<T>(nodeIdGenerator, parent, rectifier);
            itemState.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            itemState.MinimumSamplingInterval = minimumSamplingRate;
            itemState.AccessLevel = accessLevel;
            itemState.UserAccessLevel = accessLevel;
            itemState.Historizing = historizing;
            itemState.EngineeringUnits.Value = new EUInformation(unit.Symbol, unit.Name, LantariaEnvironment.DefaultLantariaNamespaceUri);
            itemState.EURange.Value = new Range(maxRange, minRange);
            itemState.Title.Value = title;
            parent.AddChild(itemState);
            return itemState;
        }

        public static void UpdateAnalogValueNode(this AnalogItemState<float> node, Unit targetUnit, float value, ILantariaDataItem sourceItem)
        {
            // The incoming value is in the reference unit. The target unit converts it before
            // storing, and the item's timestamp and quality are carried over unchanged.
            node.Value = targetUnit.ConvertFromReference(value);
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        public static void UpdateOneDimensionArrayItemState<T>(this ArrayItemState<T> node, T value,  ILantariaDataItem sourceItem)
        {
            // The value is stored as given, with no unit conversion. Callers that need conversion
            // use the float[] overload.
            node.Value = value;
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        public static void UpdateOneDimensionArrayItemState(this ArrayItemState<float[]> node, Unit targetUnit, float[] value, ILantariaDataItem sourceItem)
        {
            // Each element is converted separately, so the array length is kept. The result is
            // then passed to the generic overload with T as float[].
            var newValue = value.Select((targetUnit.ConvertFromReference)).ToArray();
            node.UpdateOneDimensionArrayItemState(newValue, sourceItem);
        }
        
        public static void UpdateArrayItemState(this XYArrayItemState node, Unit targetUnit, LantariaCartesianValue[] cartesianValues, ILantariaDataItem sourceItem)
        {
            node.Value = BuildXvType(targetUnit, cartesianValues);
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        /// <summary>
        /// X and Y of each point are both converted with the same targetUnit. The output has the
        /// same length and order as the input, and an empty input gives an empty XVType array.
        /// </summary>
        public static XVType[] BuildXvType(Unit targetUnit, LantariaCartesianValue[] cartesianValues)
        {
            var xYData = new XVType[cartesianValues.Length];
            for (var i = 0; i < cartesianValues.Length; i++)
            {
                var value = cartesianValues[i];
                var item = new XVType()
                {
                    X = targetUnit.ConvertFromReference(value.X),
                    Value = targetUnit.ConvertFromReference(value.Y),
                };
                xYData[i] = item;
            }

            return xYData;
        }

        /// <summary>
        /// SourceTimestamp comes from the data item. ServerTimestamp is the environment's current
        /// time at the moment this DataValue is built.
        /// </summary>
        public static DataValue BuildHistoricDataItem(Unit targetUnit, float value, ILantariaDataItem dataItem)
            => new DataValue(new Variant(targetUnit.ConvertFromReference(value)))
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };

        public static DataValue BuildHistoricDataItem(Unit targetUnit, float[] values, ILantariaDataItem dataItem)
        {
            // Converts element-wise into the target unit, then wraps the result with the float[]
            // overload that does no conversion.
            var newValues = values.Select((targetUnit.ConvertFromReference)).ToArray();
            return BuildHistoricDataItem(newValues, dataItem);
        }

        /// <summary>
        /// The values are wrapped as they are. Callers must convert units first.
        /// </summary>
        public static DataValue BuildHistoricDataItem(float[] values, ILantariaDataItem dataItem)
            => new DataValue(new Variant(values))
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };

        /// <summary>
        /// XVType points are wrapped as they are. Callers convert them first, for example through
        /// BuildXvType.
        /// </summary>
        public static DataValue BuildHistoricDataItem(XVType[] values, ILantariaDataItem dataItem)
            => new DataValue(new Variant(values))
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };

        /// <summary>
        /// Draws one NodeId from the generator and creates a scalar, non-historized property linked
        /// by HasProperty. The BrowseName has no namespace index, and the DisplayName is copied
        /// from it. Only UserAccessLevel is set to CurrentRead; AccessLevel is not set here.
        /// </summary>
        public static PropertyState<T> CreateProperty<T>(this NodeState entityState, Func<NodeId> nodeIdGenerator, string name, T value, NodeId typeId, string description = null)
        {
            var propertyState = new PropertyState<T>(entityState)
            {
                NodeId = nodeIdGenerator.Invoke(),
                BrowseName = new QualifiedName(name),
                Value = value,
                TypeDefinitionId = VariableTypeIds.PropertyType,
                DataType = typeId,
                ValueRank = ValueRanks.Scalar,
                UserAccessLevel = AccessLevels.CurrentRead,
                Historizing = false,
                ReferenceTypeId = ReferenceTypeIds.HasProperty,
                Description = description,
            };
            propertyState.DisplayName = propertyState.BrowseName.Name;
            // The property is attached as a child only. Create is not called on it here.
            entityState.AddChild(propertyState);
            return propertyState;
        }

        /// <summary>
        /// Only Good, Bad and Uncertain are mapped. Any other LantariaQuality value throws instead of
        /// producing a status code.
        /// </summary>
        public static StatusCode ConvertQualityToOpcStatusCode(LantariaQuality sourceItemQuality)
        {
            switch (sourceItemQuality)
            {
                case LantariaQuality.Good:
                    return StatusCodes.Good;
                case LantariaQuality.Bad:
                    return StatusCodes.Bad;
                case LantariaQuality.Uncertain:
                    return StatusCodes.Uncertain;
            }

            throw new ArgumentOutOfRangeException(nameof(sourceItemQuality));
        }
    }
}
