using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Xmc.Properties;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	/// <summary>
	/// Represents the configuration object of a Principal dynamic processing.
	/// </summary>
	public class XmcPrincipalDynamicProcessing : XmcDynamicProcessing
	{
		/// <summary>
		/// The element definitions for the <see cref="XmcPrincipalDynamicProcessing"/> object.
		/// </summary>
		public static readonly PersistedElementDefinition<XmcPrincipalDynamicProcessing>
			PersistanceDefinition = new PersistedElementDefinition<XmcPrincipalDynamicProcessing>("c90e82af-62e4-4f41-9ab0-62cfb686122d",
																						 new IPropertyDefinition<XmcPrincipalDynamicProcessing>[]
																						 {
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, Boolean>("SignalInverted", n => n.SignalInverted, (n, v) => n.SignalInverted = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, Boolean>("PhaseInverted", n => n.PhaseInverted, (n, v) => n.PhaseInverted = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, XmcDynamicProcessingWindowType>("WindowType", n => n.WindowType, (n, v) => n.WindowType = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, XmcDynamicProcessingAveragingType>("AveragingType", n => n.AveragingType, (n, v) => n.AveragingType = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, Single>("AveragingParameter", n => n.AveragingParameter, (n, v) => n.AveragingParameter = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, Int32>("IntegrationCount", n => n.IntegrationCount, (n, v) => n.IntegrationCount = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, XmcWaveformDataEntity>("Waveform", n => n.Waveform, (n, v) => n.Waveform = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, XmcSpectrumDataEntity>("Spectrum", n => n.Spectrum, (n, v) => n.Spectrum = v, true),
																							 new ObjectDefinition<XmcPrincipalDynamicProcessing, PhysicalQuantity>("IntegratedPhysicalQuantity", n => n.IntegratedPhysicalQuantity, (n, v) => n.IntegratedPhysicalQuantity = v, true)
																						 },
																						 id => { return new XmcPrincipalDynamicProcessing(id); },
																						 XmcDynamicProcessing.PersistanceDefinition);

		/// <summary>
		/// The frequency-domain quantity is whatever the integration step produces, so spectrum
		/// units follow IntegrationCount rather than the raw time-domain quantity.
		/// </summary>
		internal override PhysicalQuantity FrequencyDomainPhysicalQuantity
		{
			get { return IntegratedPhysicalQuantity; }
		}

		/// <summary>
		/// The configuration node type.
		/// </summary>
		protected override ConfigurationNodeType NodeType
		{
			// This node reports the principal acquisition mode type, not a type named after the
			// processing class itself.
			get { return XmcConfigurationNodeTypeProvider.XmcPrincipalAcquisitionMode; }
		}

		/// <summary>
		/// Gets or sets the name of the <see cref="XmcPrincipalDynamicProcessing"/>.
		/// </summary>
		/// <remarks>
		/// The <see cref="XmcPrincipalDynamicProcessing"/> has a fixed name which
		/// is "Principal".
		/// </remarks>
		public override string Name
		{
		    get { return "Principal"; }

		    // The setter is deliberately empty so that assignments from persistence or copying
		    // leave the fixed name in place.
		    set
			{
				//Names cannot be changed.
			}
		}

		/// <summary>
		/// Gets object's definition.
		/// </summary>
		public override IElementDefinition ElementDefinition
		{
			get { return PersistanceDefinition; }
		}

		/// <summary>
		/// Gets the <see cref="XmcPrincipalDynamicProcessing"/> measurement mode
		/// </summary>
		public override XmcMeasurementMode MeasurementMode
		{
			get { return XmcMeasurementMode.Principal; }
		}

		/// <summary>
		/// Gets or sets the value indicating whether the signal should be inverted or not.
		/// </summary>
		public Boolean SignalInverted
		{
			get { return GetValue<Boolean>("SignalInverted"); }
			set { SetValue(value, "SignalInverted"); }
		}

		/// <summary>
		/// Gets or sets the value indicating whether the phase should be inverted or not.
		/// </summary>
		public Boolean PhaseInverted
		{
			get { return GetValue<Boolean>("PhaseInverted"); }
			set { SetValue(value, "PhaseInverted"); }
		}

		/// <summary>
		/// Gets or sets the window type of the dynamic processing.
		/// </summary>
		public XmcDynamicProcessingWindowType WindowType
		{
			get { return GetValue<XmcDynamicProcessingWindowType>("WindowType"); }
			set { SetValue(value, "WindowType"); }
		}
		
		/// <summary>
		/// Gets or sets the averaging type of the dynamic processing.
		/// </summary>
		public XmcDynamicProcessingAveragingType AveragingType
		{
			get { return GetValue<XmcDynamicProcessingAveragingType>("AveragingType"); }
			set { SetValue(value, "AveragingType"); }
		}

		/// <summary>
		/// Gets or sets the averaging number of spectrums.  
		/// </summary>
		public Single AveragingParameter
		{
			get { return GetValue<Single>("AveragingParameter"); }
			set { SetValue(value, "AveragingParameter"); }
		}

		/// <summary>
		/// Gets or sets the integration count value.
		/// </summary>
		public Int32 IntegrationCount
		{
			get { return GetValue<Int32>("IntegrationCount"); }
			set { SetValue(value, "IntegrationCount"); }
		}

		/// <summary>
		/// Gets or sets the waveform.
		/// </summary>
		public XmcWaveformDataEntity Waveform
		{
			get { return GetValue<XmcWaveformDataEntity>("Waveform"); }
			set { SetValue(value, "Waveform"); }
		}

		/// <summary>
		/// Gets or sets the spectrum.
		/// </summary>
		public XmcSpectrumDataEntity Spectrum
		{
			get { return GetValue<XmcSpectrumDataEntity>("Spectrum"); }
			set { SetValue(value, "Spectrum"); }
		}

		/// <summary>
		/// Gets the <see cref="PhysicalQuantity"/> after integration.
		/// </summary>
		[DependsOnProperty("IntegrationCount")]
		public PhysicalQuantity IntegratedPhysicalQuantity
		{
			// When no quantity is stored, a default is derived on each read from the processing
			// block and IntegrationCount, so the value can change without a set.
			get { return GetValue<PhysicalQuantity>("IntegratedPhysicalQuantity") ?? GetDefaultIntegratedPhysicalQuantity(); }
			set { SetValue(value, "IntegratedPhysicalQuantity"); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcPrincipalDynamicProcessing"/> class.
		/// </summary>
		protected XmcPrincipalDynamicProcessing(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmcPrincipalDynamicProcessing"/> class.
		/// </summary>
		public XmcPrincipalDynamicProcessing()
		{
			Waveform = new XmcWaveformDataEntity { Name = global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.PrincipalWaveformDefaultName };
			Spectrum = new XmcSpectrumDataEntity { Name = global::ch.AlraBex.Lantaria.Xmc.Properties.Resources.PrincipalSpectrumDefaultName };
			WindowType = XmcDynamicProcessingWindowType.Rectangular;
			// WaveformSize is set here but not copied in CopyFrom below, so it is left to the base
			// class CopyFrom.
			WaveformSize = 1024;
			AveragingType = XmcDynamicProcessingAveragingType.None;
			// The averaging parameter has a value even while averaging is None, so switching the
			// type later starts from 3.
			AveragingParameter = 3.0f;
		}

		/// <summary>
		/// This method collects recursively the entities comprised in this dynamic processing.
		/// </summary>        
		public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
		{
			// Dictionary.Add throws if the spectrum or waveform id is already present, so callers
			// must pass a dictionary without those ids.
			if (Spectrum is TEntityType)
			{
				// The cast through Object is needed because the compiler cannot convert directly
				// to an unconstrained generic type.
				entities.Add(Spectrum.Id, (TEntityType)(Object)Spectrum);
			}
			if (Waveform is TEntityType)
			{
				entities.Add(Waveform.Id, (TEntityType)(Object)Waveform);
			}				
		}

		/// <summary>
		/// Clones the current dynamic processing by using the specified <see cref="ConfigCloneManager"/> containg the list of objects of the current object already cloned.
		/// If the same object is referenced by several parents, then the same object should be returned to serve multiple parents.
		/// </summary>
		/// <param name="cloneManager">The <see cref="ConfigCloneManager"/>.</param>
		/// <returns>The cloned dynamic processing.</returns>
		public override object Clone(ConfigCloneManager cloneManager)
		{
			var clone = new XmcPrincipalDynamicProcessing();
			// The clone is registered before copying so that references back to this node found
			// during CopyFrom resolve to the same clone instead of a second copy.
			cloneManager.Add(this, clone);
			clone.CopyFrom(this, cloneManager);
			return clone;
		}

		/// <summary>
		/// Gets the name for the current object as it should be shown in the system tree.
		/// </summary>
		public override string GetDefaultName()
		{
			return this.ProcessingBlock?.Name + HardcodedStrings.DynamicProcessingPrincipalSuffix;
		}

		/// <summary>
		/// Handle the parent chain changed event.
		/// </summary>
		public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();
			// A new parent chain can bring a different time-domain quantity, so the stored
			// integrated quantity is replaced with a fresh default, overwriting any explicit
			// value.
			IntegratedPhysicalQuantity = GetDefaultIntegratedPhysicalQuantity();
		}

		/// <summary>
		/// Handles a property after its new value has been set.            
		/// </summary>
		/// <typeparam name="T">The type of the property.</typeparam>
		/// <param name="propertyName">Name of the property that has been changed.</param>
		/// <param name="previousValue">The previous value.</param>
		/// <param name="newValue">The new value.</param>
		protected override void HandleAfterNewValueSet<T>(String propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
			if (propertyName == "IntegrationCount")
			{
				// Changing the integration count resets the integrated quantity, for example from
				// the time-domain quantity at 0 to the first quantity of the once-integrated unit
				// group at 1.
				IntegratedPhysicalQuantity = GetDefaultIntegratedPhysicalQuantity();
			}
		}

		/// <summary>
		/// Copies the configuration from a source node with the help of a <see cref="ConfigCloneManager"/>
		/// </summary>
		protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
		{
			// Base state is copied first so the derived properties below are applied on top of it.
			base.CopyFrom(sourceNode, cloneManager);
			var source = sourceNode as XmcPrincipalDynamicProcessing;
			if (source != null)
			{
				AveragingParameter = source.AveragingParameter;
				AveragingType = source.AveragingType;
				// IntegrationCount is copied before IntegratedPhysicalQuantity would be touched;
				// its setter triggers HandleAfterNewValueSet, which recomputes the integrated
				// quantity, and IntegratedPhysicalQuantity itself is not copied.
				IntegrationCount = source.IntegrationCount;
				PhaseInverted = source.PhaseInverted;
				SignalInverted = source.SignalInverted;
				// Child entities go through the clone manager so a spectrum or waveform shared by
				// several parents is cloned once.
				Spectrum = cloneManager.GetClone(source.Spectrum);
				Waveform = cloneManager.GetClone(source.Waveform);
				WindowType = source.WindowType;
			}
		}

		/// <summary>
		/// Returns the child nodes.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{
			if (Spectrum != null)
				children.Add(Spectrum);
			if (Waveform != null)
				children.Add(Waveform);
		}

		/// <summary>
		/// Gets default <see cref="PhysicalQuantity"/> after integration.
		/// </summary>
		/// <returns>A default PhysicalQuantity after integration.</returns>
		private PhysicalQuantity GetDefaultIntegratedPhysicalQuantity()
		{
			// Every step is null-conditional, so a node without a processing block or time-domain
			// quantity yields a null group.
			var unitsGroup = this.ProcessingBlock?.GetTimeDomainPhysicalQuantity()?.GetTimeIntegratedUnitGroup(IntegrationCount);
			// With no integration the time-domain quantity is used unchanged, even when no unit
			// group could be found.
			if (IntegrationCount == 0)
				return TimeDomainPhysicalQuantity;
			if (unitsGroup?.PhysicalQuantities.Count > 0)
				return unitsGroup.PhysicalQuantities[0];
			return null;
		}
	}
}
