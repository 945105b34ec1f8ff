using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
	public abstract partial class DmsXtranInputChannel
	{
		private MachineryConfigurationNode _associatedMachineryNode;

		private string _pointName;

		private AngleValue _angle;

		public LantariaObservableCollection<ILantariaStateEntity> StateEntities
		{
			get
			{
				if (!IsDefined(nameof(StateEntities)))
				{
					SetValue(new LantariaObservableCollection<ILantariaStateEntity>(), nameof(StateEntities));
				}
				return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(nameof(StateEntities));
			}
			set
			{
				SetValue(value, nameof(StateEntities));
			}
		}

		PointType IPoint.PointType => PointType.SinglePoint;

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

		bool ISinglePoint.HasAngle => false;

		AngleValue ISinglePoint.Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
		{
			Dictionary<Guid, TEntity> entities = new Dictionary<Guid, TEntity>();
			if (Module != null)
			{
				foreach (IConfigurationNode processingBlock in Module.FindAll(n => n is DmsXtranProcessingBlock block && ReferenceEquals(block.InputChannel, this), true, false))
				{
					foreach (TEntity entity in processingBlock.FindAll(n => n is TEntity, true, false).OfType<TEntity>())
					{
						entities[entity.Id] = entity;
					}
				}
			}
			return entities;
		}

		bool IPoint.CanBeAssociated(MachineryConfigurationNode configurationNode)
		{
			return true;
		}
	}
}
