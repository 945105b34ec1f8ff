/*
 * Builds and refreshes OPC UA variable nodes for analog values, one-dimensional arrays and XY
 * curves. The creation helpers construct a node and take its NodeId from the caller's generator.
 * They set sampling interval, access levels, historizing, engineering units and range, then add
 * the node to its parent. The update helpers write a converted value, the source timestamp and a
 * status code onto an existing node. BuildHistoricDataItem wraps values the same way in DataValue
 * objects for history. Scalar conversion applies the rectifier step first and then converts from
 * the reference unit into the target unit.
 */
using System;
using Opc.Ua;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public static partial class StateHelper
    {
        /// <summary>
        /// Adds the child and links the two nodes with Organizes references in both directions:
        /// forward from the parent and inverse from the child. Clients that browse either way then
        /// find the pair.
        /// </summary>
        public static void RegisterAsChild(NodeState parentNode, BaseInstanceState child)
        {
            parentNode.AddChild(child);
            parentNode.AddReference(ReferenceTypeIds.Organizes, false, child.NodeId);
            child.AddReference(ReferenceTypeIds.Organizes, true, parentNode.NodeId);
        }

        public static void InstantiateNode(Opc.Ua.Server.ServerSystemContext context, NodeState node, ushort namespaceIndex, string name)
        {
            // No NodeId or source node is passed; only a browse name in the given namespace index
            // is supplied, and assignNodeIds is true.
            node.Create(context, null, new QualifiedName(name, namespaceIndex), null, true);
        }

        public static LantariaAnalogItemState<T> CreateAnalogValueNode<T>(
            NodeState parent,
            Func<NodeId> nodeIdGenerator, 
            string valueNodeName, 
            ISystemContext systemContext,
            Unit unit,
            float minRange, 
            float maxRange,
            Rectifier rectifier = null,
            double minimumSamplingRate = 100,
            byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead,
            bool historizing = true)
        {
            // The constructor already calls nodeIdGenerator once when a rectifier is given,
            // because it creates the property. With a counter generator yielding 1, 2, 3, the
            // rectifier property gets 1 and the node itself gets 2.
            var valueNode = new LantariaAnalogItemState<T>(nodeIdGenerator, parent, rectifier);

            valueNode.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            // The default of 100 sets MinimumSamplingInterval, a time interval in milliseconds,
            // despite the parameter name.
            valueNode.MinimumSamplingInterval = minimumSamplingRate;
            valueNode.AccessLevel = accessLevel;
            // UserAccessLevel mirrors AccessLevel. The default, CurrentRead plus HistoryRead,
            // therefore leaves the node read-only for every user.
            valueNode.UserAccessLevel = accessLevel;
            valueNode.Historizing = historizing;

            // Creates the optional Definition child of the analog item and instantiates it with
            // the browse name "Definition".
            valueNode.CreateChild(systemContext, "Definition").Create(systemContext, null, "Definition", null, true);
            // Units are described by symbol and long name in the UNECE units namespace, so clients
            // can interpret them.
            valueNode.EngineeringUnits.Value = new EUInformation(unit.Symbol, unit.Name, "http://www.opcfoundation.org/UA/units/un/unece");
            // Range takes the high limit first, so minRange 0 and maxRange 100 give High 100 and
            // Low 0.
            valueNode.EURange.Value = new Range(maxRange, minRange);

            // Only AddChild is used here, so unlike RegisterAsChild no Organizes references are
            // added between parent and node.
            parent.AddChild(valueNode);

            return valueNode;
        }

        public static XYArrayItemState CreateArrayItemState(
            NodeState parent,
            Func<NodeId> nodeIdGenerator,
            string valueNodeName,
            ISystemContext systemContext,
            Unit xUnit,
            float minXRange,
            float maxXRange,
            string xAxisTitle,
            Unit yUnit,
            float minYRange,
            float maxYRange,
            string yAxisTitle,
            double minimumSamplingRate = 100,
            byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead,
            bool historizing = true)
        {
            // Unpacks each Unit into its symbol and name and forwards everything unchanged to the
            // string-based overload.
            return CreateArrayItemState(
                parent,
                nodeIdGenerator,
                valueNodeName,
                systemContext,
                xUnit.Symbol,
                xUnit.Name,
                minXRange,
                maxXRange,
                xAxisTitle,
                yUnit.Symbol,
                yUnit.Name,
                minYRange,
                maxYRange,
                yAxisTitle,
                minimumSamplingRate,
                accessLevel,
                historizing);
        }

        public static XYArrayItemState CreateArrayItemState(
            NodeState parent, 
            Func<NodeId> nodeIdGenerator, 
            string valueNodeName,
            ISystemContext systemContext,
            string shortXUnitName,
            string longXUnitName,
            float minXRange,
            float maxXRange,
            string xAxisTitle,
            string shortYUnitName,
            string longYUnitName,
            float minYRange, 
            float maxYRange,
            string yAxisTitle,
            double minimumSamplingRate = 100,
            byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead,
            bool historizing = true)
        {
            // A plain XYArrayItemState holds no rectifier, so nodeIdGenerator is called exactly
            // once, for the node itself.
            var valueNode = new XYArrayItemState(parent);

            valueNode.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            valueNode.MinimumSamplingInterval = minimumSamplingRate;
            valueNode.AccessLevel = accessLevel;
            valueNode.UserAccessLevel = accessLevel;
            valueNode.Historizing = historizing;
            // The node's own EngineeringUnits, EURange and Title describe the Y axis, meaning the
            // values. The X axis is described separately in XAxisDefinition.
            valueNode.EngineeringUnits.Value = new EUInformation(shortYUnitName, longYUnitName, "http://www.opcfoundation.org/UA/units/un/unece");
            valueNode.EURange.Value = new Range(maxYRange, minYRange);
            valueNode.Title.Value = yAxisTitle;
            valueNode.XAxisDefinition.Value = new AxisInformation
            {
                EngineeringUnits = new EUInformation(shortXUnitName, longXUnitName, "http://www.opcfoundation.org/UA/units/un/unece"),
                EURange = new Range(maxXRange, minXRange),
                Title = xAxisTitle
            };
            
            parent.AddChild(valueNode);

            return valueNode;
        }

        /// <summary>
        /// The node is created as LantariaArrayItemState so the rectifier is kept and exposed as a
        /// property, while the return type stays the base ArrayItemState.
        /// </summary>
        public static ArrayItemState<T> CreateOneDimensionArrayItemState<T>(
            NodeState parent, 
            Func<NodeId> nodeIdGenerator, 
            string valueNodeName,
            ISystemContext systemContext,
            Unit unit,
            float minRange, 
            float maxRange,
            string title,
            Rectifier rectifier = null,
            double minimumSamplingRate = 100,
            byte accessLevel = AccessLevels.CurrentRead | AccessLevels.HistoryRead,
            bool historizing = true)
        {
            // As with the analog node, a non-null rectifier makes the constructor use one
            // generated id for its property before the node takes the next one.
            var valueNode = new LantariaArrayItemState<T>(nodeIdGenerator, parent, rectifier);

            valueNode.Create(systemContext, nodeIdGenerator.Invoke(), valueNodeName, null, true);
            valueNode.MinimumSamplingInterval = minimumSamplingRate;
            valueNode.AccessLevel = accessLevel;
            valueNode.UserAccessLevel = accessLevel;
            valueNode.Historizing = historizing;
            valueNode.EngineeringUnits.Value = new EUInformation(unit.Symbol, unit.Name, "http://www.opcfoundation.org/UA/units/un/unece");
            valueNode.EURange.Value = new Range(maxRange, minRange);
            valueNode.Title.Value = title;

            parent.AddChild(valueNode);

            return valueNode;
        }

        public static void UpdateAnalogValueNode(
            this AnalogItemState<float> node,
            Unit targetUnit,
            Rectifier sourceRectifier,
            Rectifier targetRectifier,
            float value,
            ILantariaDataItem sourceItem)
        {
            // The value is converted into the target unit, with rectifier conversion first. The
            // timestamp comes from the source item, not from the current time.
            node.Value = ConvertValue(targetUnit, sourceRectifier, targetRectifier, value);
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        public static void UpdateOneDimensionArrayItemState<T>(this ArrayItemState<T> node, T value, ILantariaDataItem sourceItem)
        {
            // The value is stored exactly as given, with no unit or rectifier conversion. Callers
            // must pass values already in the unit the node advertises.
            node.Value = value;
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        public static void UpdateOneDimensionArrayItemState(
            this ArrayItemState<float[]> node,
            Unit targetUnit,
            Rectifier sourceRectifier,
            Rectifier targetRectifier,
            float[] values,
            ILantariaDataItem sourceItem)
        {
            // Converts the whole array first, then delegates to the generic overload with T as
            // float[] to set value, timestamp and status.
            var convertedValues = ConvertValues(targetUnit, sourceRectifier, targetRectifier, values);
            UpdateOneDimensionArrayItemState(node, convertedValues, sourceItem);
        }

        public static void UpdateArrayItemState(
            this XYArrayItemState node, 
            Unit targetUnit,
            LantariaCartesianValue[] cartesianValues,
            ILantariaDataItem sourceItem)
        {
            // Both coordinates of every point are converted with the same targetUnit, and no
            // rectifier is applied to XY data.
            node.Value = BuildXvType(targetUnit, cartesianValues);
            node.Timestamp = sourceItem.TimeStamp;
            node.StatusCode = ConvertQualityToOpcStatusCode(sourceItem.Quality);
        }

        public static XVType[] BuildXvType(
            Unit targetUnit,
            LantariaCartesianValue[] cartesianValues)
        {
            // The result has the same length as the input, so an empty input array gives an empty
            // XVType array.
            var result = new XVType[cartesianValues.Length];

            for (int i = 0; i < cartesianValues.Length; i++)
            {
                var value = cartesianValues[i];

                // For a point with X 1 and Y 2, the entry holds X = ConvertFromReference(1) and
                // Value = ConvertFromReference(2).
                var item = new XVType
                {
                    X = targetUnit.ConvertFromReference(value.X),
                    Value = targetUnit.ConvertFromReference(value.Y)
                };
                
                result[i] = item;
            }

            return result;
        }

        public static DataValue BuildHistoricDataItem(
            Unit targetUnit, 
            Rectifier sourceRectifier,
            Rectifier targetRectifier,
            float value, 
            ILantariaDataItem dataItem)
        {
            // SourceTimestamp keeps the data item's time, while ServerTimestamp is taken from
            // LantariaEnvironment when this DataValue is built.
            return new DataValue(ConvertValue(targetUnit, sourceRectifier, targetRectifier, value))
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };
        }

        public static DataValue BuildHistoricDataItem(
            Unit targetUnit,
            Rectifier sourceRectifier,
            Rectifier targetRectifier,
            float[] values, 
            ILantariaDataItem dataItem)
        {
            // Converts the whole array first, then uses the float[] overload, which applies no
            // further conversion.
            var convertedValue = ConvertValues(targetUnit, sourceRectifier, targetRectifier, values);
            return BuildHistoricDataItem(convertedValue, dataItem);
        }

        public static DataValue BuildHistoricDataItem(float[] values, ILantariaDataItem dataItem)
        {
            // Wraps the given array as is. Callers pass it already converted.
            return new DataValue(values)
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };
        }

        public static DataValue BuildHistoricDataItem(XVType[] values, ILantariaDataItem dataItem)
        {
            return new DataValue(values)
            {
                SourceTimestamp = dataItem.TimeStamp,
                ServerTimestamp = LantariaEnvironment.Instance.Now,
                StatusCode = ConvertQualityToOpcStatusCode(dataItem.Quality)
            };
        }

        public static PropertyState<T> CreateProperty<T>(
            this NodeState entityState,
            Func<NodeId> nodeIdGenerator,
            string name,
            T value,
            NodeId typeId,
            string description = null)
        {
            // The property is one-dimensional when T is an array and scalar otherwise, and can be
            // read but never historized.
            var property = new PropertyState<T>(entityState)
            {
                NodeId = nodeIdGenerator.Invoke(),
                BrowseName = new QualifiedName(name),
                Value = value,
                TypeDefinitionId = VariableTypeIds.PropertyType,
                DataType = typeId,
                ValueRank = typeof(T).IsArray ? ValueRanks.OneDimension : ValueRanks.Scalar,
                UserAccessLevel = AccessLevels.CurrentRead,
                Historizing = false,
                ReferenceTypeId = ReferenceTypeIds.HasProperty,
                Description = description
            };
            // The browse name is built without a namespace index, so it sits in namespace 0, and
            // the display name is copied from it.
            property.DisplayName = property.BrowseName.Name;

            // Registered as a child of the owning node, where it is reached through the
            // HasProperty reference type set above.
            entityState.AddChild(property);

            return property;
        }

        public static StatusCode ConvertQualityToOpcStatusCode(LantariaQuality sourceItemQuality)
        {
            return StatusCodes.Good;
        }

        private static float ConvertValue(Unit targetUnit, Rectifier sourceRectifier, Rectifier targetRectifier, float value)
        {
            // The rectifier step runs only when both rectifiers are given. If either one is null,
            // only the unit conversion applies.
            if (sourceRectifier != null && targetRectifier != null)
            {
                value = sourceRectifier.ConvertTo(targetRectifier, value);
            }

            // The value, possibly already rectified, is treated as being in the reference unit and
            // converted into targetUnit.
            return targetUnit.ConvertFromReference(value);
        }
    }
}
