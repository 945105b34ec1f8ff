using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public abstract class XmcInputChannel : ConfigurationNode, ISinglePoint
	{
		public static readonly PersistedElementDefinition<XmcInputChannel> PersistanceDefinition = new PersistedElementDefinition<XmcInputChannel>(nameof(XmcInputChannel), new IPropertyDefinition<XmcInputChannel>[]
		{
			new ObjectDefinition<XmcInputChannel, string>(nameof(PointName), n => n._pointName, (n, v) => n._pointName = v, true)
		}, ConfigurationNode.PersistanceDefinition);

		private string _pointName;

		private MachineryConfigurationNode _associatedMachineryNode;

		protected XmcInputChannel()
		{
		}

		protected XmcInputChannel(Guid id)
			: base(id)
		{
		}

		public static readonly SignalTransmissionMode[] AvailableSignalTransmissionModes = new SignalTransmissionMode[2]
		{
			SignalTransmissionMode.Voltage,
			SignalTransmissionMode.Current
		};

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcInputChannel;

		public abstract XmcInputChannelType InputChannelType { get; }

		protected abstract bool HasAngle { get; }

		protected abstract AngleValue Angle { get; set; }

		[DependsOnProperty("Parent")]
		public XmcCard Card => GetValue<XmcCard>("Parent");

		public string PointName
		{
			get
			{
				if (string.IsNullOrEmpty(_pointName))
				{
					_pointName = Name;
				}
				return _pointName;
			}
			set
			{
				_pointName = value;
			}
		}

		PointType IPoint.PointType => PointType.SinglePoint;

		bool ISinglePoint.HasAngle => HasAngle;

		AngleValue ISinglePoint.Angle
		{
			get => Angle;
			set => Angle = value;
		}

		public MachineryConfigurationNode AssociatedMachineryNode
		{
			get
			{
				return _associatedMachineryNode;
			}
			set
			{
				if (!ReferenceEquals(_associatedMachineryNode, value))
				{
					if (_associatedMachineryNode != null && _associatedMachineryNode.Points.Contains(this))
					{
						_associatedMachineryNode.Points.Remove(this);
					}
					_associatedMachineryNode = value;
					if (value != null && !value.Points.Contains(this))
					{
						value.Points.Add(this);
					}
				}
			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		public abstract Dictionary<Guid, TEntity> GetEntities<TEntity>() where TEntity : class, IDataEntity;

		bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
		{
			return true;
		}

		public override string GetName(ConfigurationView configurationView)
		{
			return !Equals(configurationView, ConfigurationView.Hardware) ? PointName : Name;
		}

		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			return view.Equals(ConfigurationView.Machinery) ? AssociatedMachineryNode : base.GetParent(view);
		}

		public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
		{
			if (ReferenceEquals(objToRemove, AssociatedMachineryNode))
			{
				AssociatedMachineryNode = null;
			}
			base.RemoveReference(objToRemove, modifiedObjects);
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			if (sourceNode is XmcInputChannel source)
			{
				_pointName = source._pointName;
			}
		}
	}
}
