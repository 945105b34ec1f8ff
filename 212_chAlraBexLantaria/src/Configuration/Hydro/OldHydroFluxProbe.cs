/*
 * Represents a flux probe in the old hydro configuration tree. The probe owns a pole gap group and
 * a machinery counterpart, and it validates its input channel and waveform. Building it from a
 * pole count creates the default data entities and a new machinery probe. The Guid constructor
 * leaves that state to the persistence definition, which sets MachineryFluxProbe as an owned
 * object. When Parent changes from none to a processing block, flux data entities are added to
 * that block's active layers, and when it is cleared they are removed again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Hydro.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
	public class OldHydroFluxProbe:OldHydroProbeBase,IHydroFluxProbe
	{
		/// <summary>
		/// Built in the static constructor from this type's own property list, chained to the base
		/// probe definition, with instances created through the Guid constructor.
		/// </summary>
		public static readonly PersistedElementDefinition<OldHydroFluxProbe> PersistanceDefinition;
	
		private HydroMachineryFluxProbe _machineryFluxProbe;
		
		protected override ConfigurationNodeType NodeType
		{
			get
			{
				return HydroConfigurationNodeTypeProvider.FluxProbe;
			}
		}
		
		public override IElementDefinition ElementDefinition
		{
			get
			{
				return PersistanceDefinition;
			}
		}
		
		 /// <summary>
		 /// Reads the "Parent" value as a processing block; the attribute ties this property to
		 /// changes of Parent.
		 /// </summary>
		 [DependsOnProperty("Parent")]
		public OldHydroProcessingBlock OldHydroProcessing
		{
			get
			{
				return GetValue<OldHydroProcessingBlock>("Parent");
			}
		}
		
		public override MachineryConfigurationNode MachineryNode
		{
			get
			{
				return MachineryFluxProbe;
			}
		}
		/// <summary>
		/// Single throws unless HydroDataEntities holds exactly one flux shape entity, so the probe
		/// needs exactly one.
		/// </summary>
		public override IEnumerable<ILantariaEntity> SourcesEntities
		{
			get
			{
				return new[]{HydroDataEntities.Single(e => e is HydroFluxShapeDataEntity)};
			}
		}
		
		public HydroMachineryFluxProbe MachineryFluxProbe
		{
			get
			{
				return _machineryFluxProbe;
			}
			// The old machinery node's back-reference is cleared first so it stops pointing at
			// this probe. A non-null value then gets HardwareProbe set to this and, if an input
			// channel exists, becomes that channel's associated machinery node. Setting null
			// leaves the channel association as it was.
			set
			{
				if (_machineryFluxProbe!=null)
				{
					_machineryFluxProbe.HardwareProbe = null;
				}
				
				_machineryFluxProbe = value;
				
				if (_machineryFluxProbe!=null)
				{
					_machineryFluxProbe.HardwareProbe = this;
					
					if (InputChannel!=null)
					{
						InputChannel.AssociatedMachineryNode = _machineryFluxProbe;
					}
				}
			}
		}
		
		
		
		public override bool IsHierarchicalEndPoint
		{
			get;
		} = true;

		
		/// <summary>
		/// Only this constructor creates the pole gap group, default data entities and machinery
		/// probe; the Guid constructor leaves them for loading.
		/// </summary>
		public OldHydroFluxProbe(int poleCount):base()
		{
			PoleGapGroup = new HydroPoleGapGroup(poleCount, Properties.Resources.ProbePoleFlux);
			
			InitializeDefaultValues();
		}
		
		public OldHydroFluxProbe(Guid id):base(id)
		{
		}

		public override void GetEntities<T>(Dictionary<Guid, T> entities)
		{
			base.GetEntities(entities);
			
			// Guards against a missing pole gap group. Dictionary.Add throws if an entity Id is
			// already present.
			if (PoleGapGroup?.HydroDataEntities != null)
			{
				foreach (var poleEntity in PoleGapGroup.HydroDataEntities.OfType<T>())
				{
					entities.Add(poleEntity.Id, poleEntity);
				}
			}
		}
		
		public override HydroProcessingBlockBase GetProcessingBlock()
		{
			return OldHydroProcessing;
		}
		
		public override string GetName(ConfigurationView configurationView)
		{
			// In every view except Hardware, a set input channel supplies the displayed name;
			// otherwise the probe's own Name is used.
			if (!Equals(configurationView, ConfigurationView.Hardware) && InputChannel != null)
			{
				return InputChannel.PointName;
			}
			
			return Name;
		}
		
		public void HandleNewLayer(OldHydroLayer hydroLayer)
		{
			// Defaults are added only when the layer holds none of the layer flux measurement ids,
			// so a second call on the same layer adds nothing.
			if (!hydroLayer.HydroDataEntities.Any(de => HydroGlobalProvider.LayerFluxMeasurementsId.Contains(de.MeasurementIdentifier)))
			{
				foreach (var fluxDataEntity in HydroGlobalProvider.DefaultFluxLayerDataEntities)
				{
					var dataEntity = fluxDataEntity();
					hydroLayer.HydroDataEntities.Add(dataEntity);
				}
			}
		}
		
		public void UpdatePoleDataEntities()
		{
			// Needs a processing block as parent, because it reads the block's pole count.
			PoleGapGroup.UpdatePoleDataEntities(OldHydroProcessing.PoleCount);
		}
		
		public override void RemoveReference(HydroPoleGapGroupPoleDataEntity dateEntity)
		{
            // Hands the removal to the root node, starting with an empty list of nodes.
            Root.RemoveReference(dateEntity, new List<IConfigurationNode>());
		}

		protected override void CopyFrom(ConfigurationNode sourceNode, ch.AlraBex.Lantaria.Common.Configuration.CloneManager.ConfigCloneManager cloneManager)
		{
			base.CopyFrom(sourceNode, cloneManager);
			
			// The pole group is taken from the clone manager so the copy gets the cloned group
			// rather than the source's. Name is copied explicitly.
			if (sourceNode is OldHydroFluxProbe sourceFluxProbe)
			{
				PoleGapGroup = cloneManager.GetClone(sourceFluxProbe.PoleGapGroup);
				Name = sourceFluxProbe.Name;
			}
		}
		
		public override IConfigurationNode GetParent(ConfigurationView view)
		{
			return OldHydroProcessing;
		}
		
		protected override void ValidateNode(ValidationResultCollection results)
		{
			base.ValidateNode(results);
			
			this.ValidateProperty(v => v.InputChannel, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeInputChannelNotSet, "Parent", NotNullValidator<OldHydroFluxProbe, IPoint>.Instance, results);

			if (InputChannel != null)
			{
				this.ValidateProperty(r => r.InputChannel.IsActive, ValidationResultLevel.Warning, HydroValidationResultMessageProvider.ProbeInputChannelDisabled, "Parent", new EquatableValidator<OldHydroFluxProbe, bool>(true), results);
			
				this.ValidateProperty(v => v.Waveform, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeWaveformNotSet, "Waveform", NotNullValidator<OldHydroFluxProbe, IWaveformDataEntity>.Instance, results);

				if (Waveform != null)
				{
					// Takes the first waveform among active probes in active layers, which can be
					// this probe's own. The cast throws if Parent is not an
					// OldHydroProcessingBlock.
					var otherWaveForm = ((OldHydroProcessingBlock) Parent).Layers.ActiveElements.Where(l => l.IsActive)
						.SelectMany(l => l.Probes).Where(p => p.IsActive && p.Waveform != null)
						.Select(p => p.Waveform).FirstOrDefault();
					
					// The synchronization check between the two waveforms runs only while this
					// probe is active.
					if (otherWaveForm != null && IsActive)
					{
						this.ValidateProperty(hfp => new[]{otherWaveForm, hfp.Waveform}, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.FluxProbeMustBeInTheSameCardOrMeasurementBlock, "Waveform", Singleton<SynchronizedValidator<OldHydroFluxProbe, IWaveformDataEntity>>.Instance, results);		
					}
					
					this.ValidateProperty(r => r.Waveform.IsActive, ValidationResultLevel.Warning, HydroValidationResultMessageProvider.ProbeWaveformDisabled, "Waveform", new EquatableValidator<OldHydroFluxProbe, bool>(true), results);

					this.ValidateProperty(r => r.Waveform.PhysicalQuantity, ValidationResultLevel.ActivationError, "Waveform", Singleton<HydroFluxProbeWaveformPhysicalQuantityValidator<OldHydroFluxProbe>>.Instance, results);
					
					// The waveform must use AC coupling as judged by HydroAdapter.
					this.ValidateProperty(r=>HydroAdapter.IsAcCoupling(r.Waveform), ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeWaveformCouplingMustBeAc, "Waveform", new EquatableValidator<OldHydroFluxProbe, bool>(true), results);
					this.ValidateProperty(v => v.Waveform.SpeedReference, ValidationResultLevel.ActivationError, HydroValidationResultMessageProvider.ProbeWaveformSpeedNotSet, "Waveform", NotNullValidator<OldHydroFluxProbe, IScalarDataEntity>.Instance, results);
				}

			}
		}

		protected override void GetChildren(List<IConfigurationNode> children)
		{
			base.GetChildren(children);
			
			if (PoleGapGroup!=null)
			{
				children.Add(PoleGapGroup);
			}
		}
		
		/// <summary>
		/// After the base handling, only changes to Parent trigger the layer bookkeeping.
		/// </summary>
		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			if (propertyName == "Parent")
			{
				HandleProcessingAssigned(previousValue as OldHydroProcessingBlock, newValue as OldHydroProcessingBlock);
			}
		}

		public override void RenewIds()
		{
			base.RenewIds();

			// The owned machinery probe gets new ids along with this node.
			MachineryFluxProbe?.RenewIds();
		}

		private void InitializeDefaultValues()
		{
			CreateInitialDataEntities();
			
			MachineryFluxProbe = new HydroMachineryFluxProbe();
		}
		
		private void CreateInitialDataEntities()
		{
			foreach (var defaultDataEntity in HydroGlobalProvider.DefaultFluxProbeDataEntities)
			{
				var dataEntity = defaultDataEntity();
				HydroDataEntities.Add(dataEntity);
			}
		}
		
		private void HandleProcessingAssigned(OldHydroProcessingBlock previousValue, OldHydroProcessingBlock newValue)
		{
			// Only detaching (block to none) and attaching (none to block) are handled; a direct
			// move between two blocks changes no layer entities here.
			if (previousValue != null && newValue == null)
			{
				foreach (var layer in previousValue.Layers.ActiveElements.OfType<OldHydroLayer>())
				{
					foreach (var layerFluxDataEntityId in HydroGlobalProvider.LayerFluxMeasurementsId)
					{
						// Single throws unless each active layer holds exactly one entity per
						// layer flux measurement id.
						var dataEntity = layer.HydroDataEntities.Single(d => d.MeasurementIdentifier.Equals(layerFluxDataEntityId));
						layer.HydroDataEntities.Remove(dataEntity);
					}
				}
			}
			else if (previousValue == null && newValue != null)
			{
				foreach (var layer in newValue.Layers.ActiveElements.OfType<OldHydroLayer>())
				{
					HandleNewLayer(layer);
				}
			}
		}

		static OldHydroFluxProbe()
		{
			var propertiesDefinitions = new IPropertyDefinition<OldHydroFluxProbe>[]
			{
				new ObjectDefinition<OldHydroFluxProbe, HydroMachineryFluxProbe>("MachineryFluxProbe", o => o.MachineryFluxProbe, (o, v) => o.MachineryFluxProbe = v, isOwned: true)
			};
			
			// The final argument chains the base probe definition, so inherited properties are
			// persisted too.
			PersistanceDefinition = new PersistedElementDefinition<OldHydroFluxProbe>("OldHydroFluxProbe", propertiesDefinitions, id => new OldHydroFluxProbe(id), OldHydroProbeBase.PersistanceDefinition);
		}
	}
}
