/*
 * Defines the configuration node for a magnetic flux sensing processing block. Static persistence
 * and descriptor definitions set how the block is stored and shown, while most of its data lives
 * in a typed monitoring section held by the base class. FluxProbe, SourceWaveform, SpeedReference
 * and the tacho lookup all read through that section. GetChildren appends the section after the
 * base children so tree walks reach it.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.CustomDynamic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux
{
	public class XmxMagneticFluxProcessingBlock : XmxDynamicWithProcessingsProcessingBlock, IHydroFluxDeviceProcessingBlock, IHydroDeviceProcessingBlock, IPointProcessingBlock, IPoint, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IProcessingBlock, ISinglePoint
	{
		/// <summary>
		/// Persistence registration with no properties of its own. Instances are rebuilt from the
		/// stored id through the Guid constructor, and the base class definition is passed as the
		/// parent definition.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxMagneticFluxProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxMagneticFluxProcessingBlock>(nameof(XmxMagneticFluxProcessingBlock), new IPropertyDefinition<XmxCustomDynamicProcessingBlock>[0], (Guid id) => new XmxMagneticFluxProcessingBlock(id), XmxDynamicWithProcessingsProcessingBlock.PersistanceDefinition, null);

		/// <summary>
		/// Descriptor shared by all instances. Coupling is copied from it and Image reads from it,
		/// so changing these arguments affects every magnetic flux block.
		/// </summary>
		public static readonly SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks.Magnetic_Flux_Name, ProcessingBlockFamilies.MagneticFluxSensor, new Uri("/Vm600;component/Images/MagneticFlux.png"), (ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling)4, XmxConfigurationNodeTypeProvider.XmxMagneticFluxProcessingBlock, true);

		protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxMagneticFluxProcessingBlock;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		/// <summary>
		/// Typed view over the base section. The cast throws InvalidCastException if the base holds
		/// a section of another type, and a null base value comes back as null.
		/// </summary>
		public XmxMagneticFluxProcessingBlockMonitoringSection Monitoring
		{
			get
			{
				return (XmxMagneticFluxProcessingBlockMonitoringSection)base.Monitoring;
			}
			set
			{
				base.Monitoring = value;
			}
		}

		/// <summary>
		/// Stored in the monitoring section rather than on the block, so replacing Monitoring also
		/// replaces the probe value seen here.
		/// </summary>
		public ch.AlraBex.Lantaria.Configuration.Hydro.HydroFluxProbe FluxProbe
		{
			get
			{
				return Monitoring.FluxProbe;
			}
			set
			{
				Monitoring.FluxProbe = value;
			}
		}

		public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.Radial;

		public override ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor.ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

		/// <summary>
		/// Set once per instance at construction from the descriptor, not re-read on each access.
		/// </summary>
		public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

		/// <summary>
		/// Explicit implementation so hydro device callers see the same channel as the class's own
		/// Channel property.
		/// </summary>
		IChannel IHydroDeviceProcessingBlock.Channel => Channel;

		/// <summary>
		/// The null-conditional chain yields null when the section or its standard processing is
		/// not set, instead of throwing.
		/// </summary>
		public IWaveformDataEntity SourceWaveform => Monitoring?.StandardProcessing?.Waveform;

		public IScalarDataEntity SpeedReference => Monitoring?.SpeedReference;

		public override Uri Image => Descriptor.Image;

		/// <summary>
		/// A new block gets a fresh, empty monitoring section. The id constructor below, which the
		/// persistence factory calls, creates none.
		/// </summary>
		public XmxMagneticFluxProcessingBlock()
		{
			Monitoring = new XmxMagneticFluxProcessingBlockMonitoringSection();
		}

		public XmxMagneticFluxProcessingBlock(Guid id)
			: base(id)
		{
		}

		public override IXmxMonitoringConfigurationSection GetMonitoringSection()
		{
			return Monitoring;
		}

		/// <summary>
		/// Delegates to the section and returns null when no monitoring section is set.
		/// </summary>
		public ITachoInputChannel GetSourceTachoInputChannel()
		{
			return Monitoring?.GetSourceTachoInputChannel();
		}

		/// <summary>
		/// Base children come first and the monitoring section last, so traversals visit the
		/// section after everything the base class reports.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			children.Add(Monitoring);
		}

		/// <summary>
		/// The explicit IPoint implementation forwards to the base generic GetEntities, so IPoint
		/// callers get the base class result.
		/// </summary>
		Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
		{
			return base.GetEntities<TEntity>();
		}
	}
}
