/*
 * Describes a demodulated waveform that stores no settings of its own: sampling, duration, point
 * count, time quantity and default display limits all pass through to the parent demodulation
 * provider's source waveform. HandleParentChainChanged moves a PropertyChanged subscription to
 * whichever source waveform the new parent exposes, and the handler re-raises one property name
 * unchanged on this entity. The persistence definition adds no properties, recreates instances
 * through the Guid constructor and chains to DemodulationDataEntity's.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Demodulation;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public class DemodulationWaveformDataEntity : DemodulationDataEntity, IDemodulationWaveformDataEntity
	{
		private IWaveformDataEntity _sourceWaveformDataEntity;

		public static readonly PersistedElementDefinition<DemodulationWaveformDataEntity> PersistanceDefinition;

		protected override ConfigurationNodeType NodeType => DemodulationConfigurationNodeTypeProvider.DemodulationWaveformDataEntity;

		public override IElementDefinition ElementDefinition => PersistanceDefinition;

		public override DataType DataType => DataType.Waveform;

		public ISamplingSettings Sampling => DemodulationProvider?.SourceWaveform?.Sampling;

		public PhysicalValue SamplingDuration => DemodulationProvider?.SourceWaveform?.SamplingDuration;

		/// <summary>
		/// Falls back to 0 points, not null, when there is no provider or source waveform.
		/// </summary>
		public int PointCount => DemodulationProvider?.SourceWaveform?.PointCount ?? 0;

		public override IEnumerable<ILantariaEntity> SourceEntities => new IWaveformDataEntity[1] { DemodulationProvider?.SourceWaveform };

		/// <summary>
		/// Waveform data reports no measured rectifier, unlike the spectrum, which fixes band RMS
		/// scaled peak.
		/// </summary>
		public override Rectifier MeasuredDataRectifier => null;

		public override PhysicalValue DefaultMaxFullDisplayValue => DemodulationProvider?.SourceWaveform?.DefaultMaxFullDisplayValue;

		public override PhysicalValue DefaultMinFullDisplayValue => DemodulationProvider?.SourceWaveform?.DefaultMinFullDisplayValue;

		public override string GetDefaultName()
		{
			return ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation.DefaultName_Waveform;
		}

		public DemodulationWaveformDataEntity(Guid id)
			: base(id)
		{
		}

		/// <summary>
		/// Auto-naming is set only for new entities; the Guid constructor leaves IsAutoNaming as
		/// the base sets it.
		/// </summary>
		public DemodulationWaveformDataEntity()
		{
			base.IsAutoNaming = true;
		}

        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
			// Returns null rather than throwing when there is no provider or source waveform, for
			// either sampling mode.
			return DemodulationProvider?.SourceWaveform?.GetTimePhysicalQuantity(samplingMode);
        }

        public override void HandleParentChainChanged()
		{
			base.HandleParentChainChanged();
			// Unsubscribing from the previous source first means that, when the parent chain
			// changes, at most one handler stays attached and only to the current waveform.
			if (_sourceWaveformDataEntity != null)
			{
				_sourceWaveformDataEntity.PropertyChanged -= OnDemodulationSourceWaveformPropertyChanged;
			}
			_sourceWaveformDataEntity = (Parent as IDemodulationProvider)?.SourceWaveform;
			if (_sourceWaveformDataEntity != null)
			{
				_sourceWaveformDataEntity.PropertyChanged += OnDemodulationSourceWaveformPropertyChanged;
			}
		}

		private void OnDemodulationSourceWaveformPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The same property name is checked and raised, so listeners on this entity see the
			// source waveform's change under an identical name.
			if (e.PropertyName == StringTable.Get(258682))
			{
				RaisePropertyChanged(StringTable.Get(258682));
			}
		}

		static DemodulationWaveformDataEntity()
		{
			PersistanceDefinition = new PersistedElementDefinition<DemodulationWaveformDataEntity>(StringTable.Get(257275), new IPropertyDefinition<DemodulationWaveformDataEntity>[0], (Guid id) => new DemodulationWaveformDataEntity(id), DemodulationDataEntity.PersistanceDefinition);
		}
	}
}
