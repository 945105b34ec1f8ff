// Stands in for the OPC UA stack's in-memory node model (NodeState and its object, variable, property and data item kinds).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opc.Ua
{
	public enum NodeClass
	{
		Unspecified = 0,
		Object = 1,
		Variable = 2,
		Method = 4,
		ObjectType = 8,
		VariableType = 16,
		ReferenceType = 32,
		DataType = 64,
		View = 128
	}

	[Flags]
	public enum NodeStateChangeMasks
	{
		None = 0,
		Children = 1,
		References = 2,
		Value = 4,
		StatusCode = 8,
		NonValue = 16,
		Deleted = 32
	}

	public interface INodeIdFactory
	{
		NodeId New(ISystemContext context, NodeState node);
	}

	public interface ISystemContext
	{
		object SystemHandle { get; }

		NodeId SessionId { get; }

		NamespaceTable NamespaceUris { get; }

		StringTable ServerUris { get; }

		INodeIdFactory NodeIdFactory { get; }

		IList<string> PreferredLocales { get; }
	}

	public class SystemContext : ISystemContext
	{
		public object SystemHandle { get; set; }

		public NodeId SessionId { get; set; }

		public NamespaceTable NamespaceUris { get; set; } = new NamespaceTable();

		public StringTable ServerUris { get; set; } = new StringTable();

		public INodeIdFactory NodeIdFactory { get; set; }

		public IList<string> PreferredLocales { get; set; } = new List<string>();

		public IEncodeableFactory EncodeableFactory { get; set; } = Opc.Ua.EncodeableFactory.GlobalFactory;

		public NodeStateFactory NodeStateFactory { get; set; } = new NodeStateFactory();

		public SystemContext Copy()
		{
			return (SystemContext)MemberwiseClone();
		}
	}

	public class NodeStateFactory
	{
		private readonly Dictionary<NodeId, Type> _types = new Dictionary<NodeId, Type>();

		public void RegisterType(NodeId typeDefinitionId, Type type)
		{
			if (NodeId.IsNull(typeDefinitionId) || type == null)
			{
				throw new ArgumentNullException(nameof(typeDefinitionId));
			}
			lock (_types)
			{
				_types[typeDefinitionId] = type;
			}
		}

		public virtual NodeState CreateInstance(ISystemContext context, NodeState parent, NodeClass nodeClass, QualifiedName browseName, NodeId referenceTypeId, NodeId typeDefinitionId)
		{
			Type type;
			lock (_types)
			{
				_types.TryGetValue(typeDefinitionId ?? NodeId.Null, out type);
			}
			if (type == null)
			{
				return null;
			}
			NodeState node = (NodeState)Activator.CreateInstance(type, parent);
			node.BrowseName = browseName;
			if (node is BaseInstanceState instance)
			{
				instance.ReferenceTypeId = referenceTypeId;
			}
			return node;
		}
	}

	public interface IReference
	{
		NodeId ReferenceTypeId { get; }

		bool IsInverse { get; }

		ExpandedNodeId TargetId { get; }
	}

	public class NodeStateReference : IReference
	{
		public NodeId ReferenceTypeId { get; }

		public bool IsInverse { get; }

		public ExpandedNodeId TargetId { get; }

		public NodeStateReference(NodeId referenceTypeId, bool isInverse, ExpandedNodeId targetId)
		{
			ReferenceTypeId = referenceTypeId;
			IsInverse = isInverse;
			TargetId = targetId;
		}
	}

	public delegate void NodeStateChangedHandler(ISystemContext context, NodeState node, NodeStateChangeMasks changes);

	public abstract class NodeState : IDisposable
	{
		private readonly List<BaseInstanceState> _children = new List<BaseInstanceState>();

		private readonly List<IReference> _references = new List<IReference>();

		private NodeStateChangeMasks _changeMasks;

		public NodeId NodeId { get; set; }

		public NodeClass NodeClass { get; }

		public QualifiedName BrowseName { get; set; }

		public LocalizedText DisplayName { get; set; }

		public LocalizedText Description { get; set; }

		public string SymbolicName { get; set; }

		public object Handle { get; set; }

		public uint WriteMask { get; set; }

		public uint UserWriteMask { get; set; }

		public NodeStateChangeMasks ChangeMasks => _changeMasks;

		public event NodeStateChangedHandler StateChanged;

		protected NodeState(NodeClass nodeClass)
		{
			NodeClass = nodeClass;
		}

		public virtual void Create(ISystemContext context, NodeId nodeId, QualifiedName browseName, LocalizedText displayName, bool assignNodeIds)
		{
			Initialize(context);
			if (!QualifiedName.IsNull(browseName))
			{
				BrowseName = browseName;
			}
			if (displayName != null)
			{
				DisplayName = displayName;
			}
			else if (LocalizedText.IsNullOrEmpty(DisplayName) && BrowseName != null)
			{
				DisplayName = BrowseName.Name;
			}
			if (!NodeId.IsNull(nodeId))
			{
				NodeId = nodeId;
			}
			if (assignNodeIds)
			{
				AssignNodeIds(context);
			}
		}

		protected virtual void Initialize(ISystemContext context)
		{
		}

		private void AssignNodeIds(ISystemContext context)
		{
			if (NodeId.IsNull(NodeId) && context?.NodeIdFactory != null)
			{
				NodeId = context.NodeIdFactory.New(context, this);
			}
			foreach (BaseInstanceState child in _children)
			{
				child.AssignNodeIds(context);
			}
		}

		public void AddChild(BaseInstanceState child)
		{
			if (child == null)
			{
				throw new ArgumentNullException(nameof(child));
			}
			lock (_children)
			{
				if (!_children.Contains(child))
				{
					_children.Add(child);
				}
			}
			if (child.Parent == null)
			{
				child.Parent = this;
			}
			if (NodeId.IsNull(child.ReferenceTypeId))
			{
				child.ReferenceTypeId = child is PropertyState ? ReferenceTypeIds.HasProperty : ReferenceTypeIds.HasComponent;
			}
			_changeMasks |= NodeStateChangeMasks.Children;
		}

		public void RemoveChild(BaseInstanceState child)
		{
			lock (_children)
			{
				_children.Remove(child);
			}
			_changeMasks |= NodeStateChangeMasks.Children;
		}

		public virtual void GetChildren(ISystemContext context, IList<BaseInstanceState> children)
		{
			lock (_children)
			{
				foreach (BaseInstanceState child in _children)
				{
					children.Add(child);
				}
			}
		}

		public BaseInstanceState FindChild(ISystemContext context, QualifiedName browseName)
		{
			lock (_children)
			{
				return _children.FirstOrDefault(c => c.BrowseName != null && c.BrowseName.Name == browseName?.Name && (browseName.NamespaceIndex == 0 || c.BrowseName.NamespaceIndex == browseName.NamespaceIndex));
			}
		}

		public virtual BaseInstanceState CreateChild(ISystemContext context, QualifiedName browseName)
		{
			BaseInstanceState child = FindChild(context, browseName);
			if (child == null)
			{
				child = CreateChildForName(browseName);
				if (child != null)
				{
					child.BrowseName = browseName;
					child.DisplayName = browseName.Name;
					AddChild(child);
				}
			}
			return child;
		}

		protected virtual BaseInstanceState CreateChildForName(QualifiedName browseName)
		{
			return null;
		}

		public void AddReference(NodeId referenceTypeId, bool isInverse, ExpandedNodeId targetId)
		{
			lock (_references)
			{
				if (!_references.Any(r => r.ReferenceTypeId == referenceTypeId && r.IsInverse == isInverse && r.TargetId == targetId))
				{
					_references.Add(new NodeStateReference(referenceTypeId, isInverse, targetId));
				}
			}
			_changeMasks |= NodeStateChangeMasks.References;
		}

		public bool RemoveReference(NodeId referenceTypeId, bool isInverse, ExpandedNodeId targetId)
		{
			lock (_references)
			{
				return _references.RemoveAll(r => r.ReferenceTypeId == referenceTypeId && r.IsInverse == isInverse && r.TargetId == targetId) > 0;
			}
		}

		public bool ReferenceExists(NodeId referenceTypeId, bool isInverse, ExpandedNodeId targetId)
		{
			lock (_references)
			{
				return _references.Any(r => r.ReferenceTypeId == referenceTypeId && r.IsInverse == isInverse && r.TargetId == targetId);
			}
		}

		public void AddReferences(IList<IReference> references)
		{
			foreach (IReference reference in references)
			{
				AddReference(reference.ReferenceTypeId, reference.IsInverse, reference.TargetId);
			}
		}

		public virtual void GetReferences(ISystemContext context, IList<IReference> references)
		{
			lock (_references)
			{
				foreach (IReference reference in _references)
				{
					references.Add(reference);
				}
			}
		}

		public void GetReferences(ISystemContext context, IList<IReference> references, NodeId referenceTypeId, bool isInverse)
		{
			List<IReference> all = new List<IReference>();
			GetReferences(context, all);
			List<BaseInstanceState> children = new List<BaseInstanceState>();
			GetChildren(context, children);
			foreach (BaseInstanceState child in children)
			{
				if (!all.Any(r => !r.IsInverse && r.TargetId == (ExpandedNodeId)child.NodeId))
				{
					all.Add(new NodeStateReference(child.ReferenceTypeId ?? ReferenceTypeIds.HasComponent, false, child.NodeId));
				}
			}
			foreach (IReference reference in all)
			{
				if (reference.IsInverse == isInverse && reference.ReferenceTypeId == referenceTypeId)
				{
					references.Add(reference);
				}
			}
		}

		public virtual ServiceResult ReadAttribute(ISystemContext context, uint attributeId, DataValue value)
		{
			switch (attributeId)
			{
			case Attributes.NodeId:
				value.Value = NodeId;
				break;
			case Attributes.NodeClass:
				value.Value = (int)NodeClass;
				break;
			case Attributes.BrowseName:
				value.Value = BrowseName;
				break;
			case Attributes.DisplayName:
				value.Value = DisplayName;
				break;
			case Attributes.Description:
				value.Value = Description;
				break;
			default:
				value.StatusCode = StatusCodes.BadAttributeIdInvalid;
				return StatusCodes.BadAttributeIdInvalid;
			}
			return ServiceResult.Good;
		}

		public virtual ServiceResult WriteAttribute(ISystemContext context, uint attributeId, DataValue value)
		{
			return StatusCodes.BadNotWritable;
		}

		public void ClearChangeMasks(ISystemContext context, bool includeChildren)
		{
			NodeStateChangeMasks changes = _changeMasks;
			_changeMasks = NodeStateChangeMasks.None;
			if (includeChildren)
			{
				List<BaseInstanceState> children = new List<BaseInstanceState>();
				GetChildren(context, children);
				foreach (BaseInstanceState child in children)
				{
					child.ClearChangeMasks(context, true);
				}
			}
			if (changes != NodeStateChangeMasks.None)
			{
				StateChanged?.Invoke(context, this, changes);
			}
		}

		protected void SetChanged(NodeStateChangeMasks changes)
		{
			_changeMasks |= changes;
		}

		public override string ToString()
		{
			return BrowseName + " (" + NodeId + ")";
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public class NodeStateCollection : List<NodeState>
	{
		public NodeStateCollection()
		{
		}

		public NodeStateCollection(IEnumerable<NodeState> collection)
			: base(collection)
		{
		}
	}

	public abstract class BaseInstanceState : NodeState
	{
		public NodeState Parent { get; set; }

		public NodeId ReferenceTypeId { get; set; }

		public NodeId TypeDefinitionId { get; set; }

		public NodeId ModellingRuleId { get; set; }

		protected BaseInstanceState(NodeClass nodeClass, NodeState parent)
			: base(nodeClass)
		{
			Parent = parent;
		}

		public virtual NodeId GetDefaultTypeDefinitionId(ISystemContext context)
		{
			return TypeDefinitionId ?? NodeId.Null;
		}

		public override void GetReferences(ISystemContext context, IList<IReference> references)
		{
			base.GetReferences(context, references);
			if (!NodeId.IsNull(TypeDefinitionId))
			{
				references.Add(new NodeStateReference(ReferenceTypeIds.HasTypeDefinition, false, TypeDefinitionId));
			}
		}
	}

	public class BaseObjectState : BaseInstanceState
	{
		public byte EventNotifier { get; set; }

		public BaseObjectState(NodeState parent)
			: base(NodeClass.Object, parent)
		{
			TypeDefinitionId = ObjectTypeIds.BaseObjectType;
		}
	}

	public class FolderState : BaseObjectState
	{
		public FolderState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = ObjectTypeIds.FolderType;
		}
	}

	public class BaseTypeState : NodeState
	{
		public NodeId SuperTypeId { get; set; }

		public bool IsAbstract { get; set; }

		protected BaseTypeState(NodeClass nodeClass)
			: base(nodeClass)
		{
		}
	}

	public class DataTypeState : BaseTypeState
	{
		public ExtensionObject DataTypeDefinition { get; set; }

		public DataTypeState()
			: base(NodeClass.DataType)
		{
		}
	}

	public class BaseObjectTypeState : BaseTypeState
	{
		public BaseObjectTypeState()
			: base(NodeClass.ObjectType)
		{
		}
	}

	public class BaseVariableTypeState : BaseTypeState
	{
		public NodeId DataType { get; set; }

		public int ValueRank { get; set; } = ValueRanks.Scalar;

		public object Value { get; set; }

		public BaseVariableTypeState()
			: base(NodeClass.VariableType)
		{
		}
	}

	public class BaseVariableState : BaseInstanceState
	{
		private object _value;

		private StatusCode _statusCode;

		private DateTime _timestamp;

		public object Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (!Variant.ValuesEqual(_value, value))
				{
					SetChanged(NodeStateChangeMasks.Value);
				}
				_value = value;
			}
		}

		public Variant WrappedValue
		{
			get
			{
				return new Variant(_value);
			}
			set
			{
				Value = value.Value;
			}
		}

		public StatusCode StatusCode
		{
			get
			{
				return _statusCode;
			}
			set
			{
				if (_statusCode != value)
				{
					SetChanged(NodeStateChangeMasks.StatusCode);
				}
				_statusCode = value;
			}
		}

		public DateTime Timestamp
		{
			get
			{
				return _timestamp;
			}
			set
			{
				_timestamp = value;
			}
		}

		public NodeId DataType { get; set; } = DataTypeIds.BaseDataType;

		public int ValueRank { get; set; } = ValueRanks.Scalar;

		public uint[] ArrayDimensions { get; set; }

		public byte AccessLevel { get; set; } = AccessLevels.CurrentRead;

		public byte UserAccessLevel { get; set; } = AccessLevels.CurrentRead;

		public double MinimumSamplingInterval { get; set; }

		public bool Historizing { get; set; }

		public BaseVariableState(NodeState parent)
			: base(NodeClass.Variable, parent)
		{
			TypeDefinitionId = VariableTypeIds.BaseDataVariableType;
		}

		public override ServiceResult ReadAttribute(ISystemContext context, uint attributeId, DataValue value)
		{
			switch (attributeId)
			{
			case Attributes.Value:
				if ((AccessLevel & AccessLevels.CurrentRead) == 0)
				{
					value.StatusCode = StatusCodes.BadNotReadable;
					return StatusCodes.BadNotReadable;
				}
				value.Value = _value;
				value.StatusCode = _statusCode;
				value.SourceTimestamp = _timestamp;
				value.ServerTimestamp = DateTime.UtcNow;
				return ServiceResult.Good;
			case Attributes.DataType:
				value.Value = DataType;
				return ServiceResult.Good;
			case Attributes.ValueRank:
				value.Value = ValueRank;
				return ServiceResult.Good;
			case Attributes.AccessLevel:
				value.Value = AccessLevel;
				return ServiceResult.Good;
			case Attributes.UserAccessLevel:
				value.Value = UserAccessLevel;
				return ServiceResult.Good;
			case Attributes.Historizing:
				value.Value = Historizing;
				return ServiceResult.Good;
			}
			return base.ReadAttribute(context, attributeId, value);
		}

		public override ServiceResult WriteAttribute(ISystemContext context, uint attributeId, DataValue value)
		{
			if (attributeId != Attributes.Value)
			{
				return base.WriteAttribute(context, attributeId, value);
			}
			if ((AccessLevel & AccessLevels.CurrentWrite) == 0)
			{
				return StatusCodes.BadNotWritable;
			}
			Value = value.Value;
			StatusCode = value.StatusCode;
			Timestamp = value.SourceTimestamp == DateTime.MinValue ? DateTime.UtcNow : value.SourceTimestamp;
			ClearChangeMasks(context, false);
			return ServiceResult.Good;
		}
	}

	public class BaseDataVariableState : BaseVariableState
	{
		public BaseDataVariableState(NodeState parent)
			: base(parent)
		{
		}
	}

	public class BaseDataVariableState<T> : BaseDataVariableState
	{
		public new T Value
		{
			get
			{
				return base.Value is T value ? value : default(T);
			}
			set
			{
				base.Value = value;
			}
		}

		public BaseDataVariableState(NodeState parent)
			: base(parent)
		{
			DataType = TypeInfo.GetDataTypeId(typeof(T));
			ValueRank = TypeInfo.GetValueRank(typeof(T));
		}
	}

	public class PropertyState : BaseVariableState
	{
		public PropertyState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = VariableTypeIds.PropertyType;
			ReferenceTypeId = ReferenceTypeIds.HasProperty;
		}
	}

	public class PropertyState<T> : PropertyState
	{
		public new T Value
		{
			get
			{
				return base.Value is T value ? value : default(T);
			}
			set
			{
				base.Value = value;
			}
		}

		public PropertyState(NodeState parent)
			: base(parent)
		{
			DataType = TypeInfo.GetDataTypeId(typeof(T));
			ValueRank = TypeInfo.GetValueRank(typeof(T));
		}
	}

	public class DataItemState : BaseDataVariableState
	{
		public PropertyState<string> Definition { get; set; }

		public PropertyState<double> ValuePrecision { get; set; }

		public DataItemState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = VariableTypeIds.DataItemType;
		}

		protected override BaseInstanceState CreateChildForName(QualifiedName browseName)
		{
			switch (browseName?.Name)
			{
			case "Definition":
				return Definition = new PropertyState<string>(this);
			case "ValuePrecision":
				return ValuePrecision = new PropertyState<double>(this);
			}
			return base.CreateChildForName(browseName);
		}

		protected T EnsureProperty<T>(T property, string name) where T : BaseInstanceState
		{
			if (property.BrowseName == null)
			{
				property.BrowseName = name;
				property.DisplayName = name;
			}
			AddChild(property);
			return property;
		}
	}

	public class DataItemState<T> : DataItemState
	{
		public new T Value
		{
			get
			{
				return base.Value is T value ? value : default(T);
			}
			set
			{
				base.Value = value;
			}
		}

		public DataItemState(NodeState parent)
			: base(parent)
		{
			DataType = TypeInfo.GetDataTypeId(typeof(T));
			ValueRank = TypeInfo.GetValueRank(typeof(T));
		}
	}

	public class AnalogItemState : DataItemState
	{
		public PropertyState<Range> EURange { get; set; }

		public PropertyState<Range> InstrumentRange { get; set; }

		public PropertyState<EUInformation> EngineeringUnits { get; set; }

		public AnalogItemState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = VariableTypeIds.AnalogItemType;
		}

		protected override void Initialize(ISystemContext context)
		{
			base.Initialize(context);
			EURange = EnsureProperty(EURange ?? new PropertyState<Range>(this), BrowseNames.EURange);
			EngineeringUnits = EnsureProperty(EngineeringUnits ?? new PropertyState<EUInformation>(this), BrowseNames.EngineeringUnits);
		}

		protected override BaseInstanceState CreateChildForName(QualifiedName browseName)
		{
			if (browseName?.Name == BrowseNames.InstrumentRange)
			{
				return InstrumentRange = new PropertyState<Range>(this);
			}
			return base.CreateChildForName(browseName);
		}
	}

	public class AnalogItemState<T> : AnalogItemState
	{
		public new T Value
		{
			get
			{
				return base.Value is T value ? value : default(T);
			}
			set
			{
				base.Value = value;
			}
		}

		public AnalogItemState(NodeState parent)
			: base(parent)
		{
			DataType = TypeInfo.GetDataTypeId(typeof(T));
			ValueRank = TypeInfo.GetValueRank(typeof(T));
		}
	}

	public class ArrayItemState : DataItemState
	{
		public PropertyState<Range> InstrumentRange { get; set; }

		public PropertyState<Range> EURange { get; set; }

		public PropertyState<EUInformation> EngineeringUnits { get; set; }

		public PropertyState<LocalizedText> Title { get; set; }

		public PropertyState<AxisScaleEnumeration> AxisScaleType { get; set; }

		public ArrayItemState(NodeState parent)
			: base(parent)
		{
			TypeDefinitionId = VariableTypeIds.ArrayItemType;
			ValueRank = ValueRanks.OneDimension;
		}

		protected override void Initialize(ISystemContext context)
		{
			base.Initialize(context);
			EURange = EnsureProperty(EURange ?? new PropertyState<Range>(this), BrowseNames.EURange);
			EngineeringUnits = EnsureProperty(EngineeringUnits ?? new PropertyState<EUInformation>(this), BrowseNames.EngineeringUnits);
			Title = EnsureProperty(Title ?? new PropertyState<LocalizedText>(this), "Title");
			AxisScaleType = EnsureProperty(AxisScaleType ?? new PropertyState<AxisScaleEnumeration>(this), "AxisScaleType");
		}

		protected override BaseInstanceState CreateChildForName(QualifiedName browseName)
		{
			if (browseName?.Name == BrowseNames.InstrumentRange)
			{
				return InstrumentRange = new PropertyState<Range>(this);
			}
			return base.CreateChildForName(browseName);
		}
	}

	public class ArrayItemState<T> : ArrayItemState
	{
		public new T Value
		{
			get
			{
				return base.Value is T value ? value : default(T);
			}
			set
			{
				base.Value = value;
			}
		}

		public ArrayItemState(NodeState parent)
			: base(parent)
		{
			DataType = TypeInfo.GetDataTypeId(typeof(T));
		}
	}

	public class XYArrayItemState : ArrayItemState<XVType[]>
	{
		public PropertyState<AxisInformation> XAxisDefinition { get; set; }

		public XYArrayItemState(NodeState parent)
			: base(parent)
		{
		}

		protected override void Initialize(ISystemContext context)
		{
			base.Initialize(context);
			XAxisDefinition = EnsureProperty(XAxisDefinition ?? new PropertyState<AxisInformation>(this), "XAxisDefinition");
		}
	}

	public class MethodState : BaseInstanceState
	{
		public bool Executable { get; set; } = true;

		public bool UserExecutable { get; set; } = true;

		public PropertyState<Argument[]> InputArguments { get; set; }

		public PropertyState<Argument[]> OutputArguments { get; set; }

		public GenericMethodCalledEventHandler OnCallMethod;

		public MethodState(NodeState parent)
			: base(NodeClass.Method, parent)
		{
		}

		public virtual ServiceResult Call(ISystemContext context, NodeId objectId, IList<Variant> inputArguments, IList<Variant> outputArguments)
		{
			if (!Executable)
			{
				return StatusCodes.BadNotImplemented;
			}
			if (OnCallMethod == null)
			{
				return StatusCodes.BadNotImplemented;
			}
			List<object> input = inputArguments.Select(v => v.Value).ToList();
			List<object> output = new List<object>();
			ServiceResult result = OnCallMethod(context, this, input, output);
			foreach (object value in output)
			{
				outputArguments.Add(new Variant(value));
			}
			return result;
		}
	}

	public delegate ServiceResult GenericMethodCalledEventHandler(ISystemContext context, MethodState method, IList<object> inputArguments, IList<object> outputArguments);

	public class Argument
	{
		public string Name { get; set; }

		public NodeId DataType { get; set; }

		public int ValueRank { get; set; } = ValueRanks.Scalar;

		public LocalizedText Description { get; set; }
	}

	public class EUInformation
	{
		public string NamespaceUri { get; set; }

		public int UnitId { get; set; } = -1;

		public LocalizedText DisplayName { get; set; }

		public LocalizedText Description { get; set; }

		public EUInformation()
		{
		}

		public EUInformation(string shortName, string longName, string namespaceUri)
		{
			DisplayName = shortName;
			Description = longName;
			NamespaceUri = namespaceUri;
		}

		public override string ToString()
		{
			return DisplayName?.Text;
		}
	}

	public class Range
	{
		public double Low { get; set; }

		public double High { get; set; }

		public Range()
		{
		}

		public Range(double high, double low)
		{
			High = high;
			Low = low;
		}

		public double Magnitude => Math.Abs(High - Low);
	}

	public enum AxisScaleEnumeration
	{
		Linear = 0,
		Log = 1,
		Ln = 2
	}

	public class AxisInformation
	{
		public EUInformation EngineeringUnits { get; set; }

		public Range EURange { get; set; }

		public LocalizedText Title { get; set; }

		public AxisScaleEnumeration AxisScaleType { get; set; }

		public double[] AxisSteps { get; set; }

		public AxisInformation()
		{
		}

		public AxisInformation(EUInformation engineeringUnits, Range euRange, LocalizedText title, AxisScaleEnumeration axisScaleType, double[] axisSteps)
		{
			EngineeringUnits = engineeringUnits;
			EURange = euRange;
			Title = title;
			AxisScaleType = axisScaleType;
			AxisSteps = axisSteps;
		}
	}

	public struct XVType
	{
		public double X { get; set; }

		public float Value { get; set; }

		public XVType(double x, float value)
		{
			X = x;
			Value = value;
		}
	}
}
