/*
 * Represents one scalar view of the XmxStaticDataEntity that is its parent node, such as its
 * value, phase or frequency. The component stores only a dimension and an index. Its quantity,
 * rectifiers and display limits are all asked of the parent entity for that dimension. GetValue
 * pulls the matching number out of a scalar, vector or frequency-line item. Persistence stores the
 * dimension and the index.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public partial class XmxScalarComponent : ConfigurationNode, IScalarComponent
	{
		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return XmxConfigurationNodeTypeProvider.XmxScalarComponent;
			}
		}

		public override IElementDefinition ElementDefinition
		{
			get
			{
				return XmxScalarComponent.PersistanceDefinition;
			}
		}

		public ScalarComponentDimension Dimension { get; private set; }

		public int Index { get; private set; }

		IStaticDataEntity IScalarComponent.DataEntity
		{
			get
			{
				return this.DataEntity;
			}
		}

		[DependsOnProperty("Parent")]
		public XmxStaticDataEntity DataEntity
		{
			get
			{
				return Parent as XmxStaticDataEntity;
			}
		}

		bool IScalarComponent.IsActive
		{
			get
			{
				return base.IsActive;
			}
		}

		/// <summary>
		/// Needs a parent XmxStaticDataEntity, because DataEntity is dereferenced directly here and
		/// in the two rectifier properties below.
		/// </summary>
		public PhysicalQuantity PhysicalQuantity
		{
			get
			{
				return this.DataEntity.GetPhysicalQuantity(this.Dimension);
			}
		}

		public Rectifier PreferredRectifier
		{
			get
			{
				return this.DataEntity.GetPreferredDataRectifier(this.Dimension);
			}
		}

		public Rectifier MeasuredDataRectifier
		{
			get
			{
				return this.DataEntity.GetMeasuredDataRectifier(this.Dimension);
			}
		}

		public override string Name
		{
			get
			{
				return this.Dimension.GetScalarComponentDimensionText();
			}
		}

		public PhysicalValue MaxFullDisplayValue
		{
			get
			{
				// Null when the entity has no owner. The Value dimension uses the entity's own
				// maximum, while any other dimension uses the entity's default maximum for this
				// component.
				if (this.DataEntity.EntityOwner != null)
				{
					if (this.Dimension != ScalarComponentDimension.Value)
					{
						return this.DataEntity.GetDefaultMaxFullDisplayValue(this);
					}
					return this.DataEntity.MaxFullDisplayValue;
				}
				return null;
			}
		}

		public PhysicalValue MinFullDisplayValue
		{
			get
			{
				// Follows the same rule as MaxFullDisplayValue, using the minimum limits.
				if (this.DataEntity.EntityOwner != null)
				{
					if (this.Dimension != ScalarComponentDimension.Value)
					{
						return this.DataEntity.GetDefaultMinFullDisplayValue(this);
					}
					return this.DataEntity.MinFullDisplayValue;
				}
				return null;
			}
		}

		public override string SerializationDisplayedIdentifier
		{
			get
			{
				return Lantaria.Vm600.Properties.Resources.ExtractedData_Name;
			}
		}

		/// <summary>
		/// Sets both persisted values up front. The dimension decides which part of a data item
		/// GetValue returns.
		/// </summary>
		internal XmxScalarComponent(int index, ScalarComponentDimension dimension)
		{
			this.Index = index;
			this.Dimension = dimension;
		}

		internal XmxScalarComponent()
		{
		}

		/// <summary>
		/// Leaves Dimension and Index at their defaults; the persistence setters below fill them in
		/// after the factory creates the instance.
		/// </summary>
		internal XmxScalarComponent(Guid id)
			: base(id)
		{
		}

		public float GetValue(ILantariaStaticDataItem item)
		{
			// A scalar item returns its value whatever the dimension.
			ILantariaScalarDataItem lantariaScalarDataItem = item as ILantariaScalarDataItem;
			if (lantariaScalarDataItem != null)
			{
				return lantariaScalarDataItem.Value;
			}
			ILantariaVectorDataItem lantariaVectorDataItem = item as ILantariaVectorDataItem;
			if (lantariaVectorDataItem != null)
			{
				// For a vector item, Value gives the amplitude, and Phase or ChannelLagPhase give
				// the phase. Any other dimension falls through to the frequency-line check.
				if (this.Dimension == ScalarComponentDimension.Value)
				{
					return lantariaVectorDataItem.Value.Amplitude;
				}
				if (this.Dimension == ScalarComponentDimension.Phase || this.Dimension == ScalarComponentDimension.ChannelLagPhase)
				{
					return lantariaVectorDataItem.Value.Phase;
				}
			}
			ILantariaFrequencyLineDataItem lantariaFrequencyLineDataItem = item as ILantariaFrequencyLineDataItem;
			if (lantariaFrequencyLineDataItem != null)
			{
				// For a frequency-line item, Value gives the amplitude and Frequency gives the
				// frequency.
				if (this.Dimension == ScalarComponentDimension.Value)
				{
					return lantariaFrequencyLineDataItem.Value.Amplitude;
				}
				if (this.Dimension == ScalarComponentDimension.Frequency)
				{
					return lantariaFrequencyLineDataItem.Value.Frequency;
				}
			}
			// Reached for other item types, a null item, and unmatched pairs such as a vector item
			// with the Frequency dimension.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Left empty so the component is a leaf node.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
		}

		/// <summary>
		/// Stored under the element name ExtractedData, with Index written as DiagnosticDataIndex.
		/// Both setters write the private setters while loading.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxScalarComponent> PersistanceDefinition = new PersistedElementDefinition<XmxScalarComponent>("ExtractedData", new IPropertyDefinition<XmxScalarComponent>[]
		{
			new ObjectDefinition<XmxScalarComponent, ScalarComponentDimension>("Dimension", (XmxScalarComponent scalarComponent) => scalarComponent.Dimension, delegate(XmxScalarComponent scalarComponent, ScalarComponentDimension dimension)
			{
				scalarComponent.Dimension = dimension;
			}, true),
			new ObjectDefinition<XmxScalarComponent, int>("DiagnosticDataIndex", (XmxScalarComponent scalarComponent) => scalarComponent.Index, delegate(XmxScalarComponent scalarComponent, int index)
			{
				scalarComponent.Index = index;
			}, true)
		}, (Guid id) => new XmxScalarComponent(id), ConfigurationNode.PersistanceDefinition, null);
	}
}
