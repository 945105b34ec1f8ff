/*
 * Exposes a spectrum data entity as an OPC UA object with float array nodes for frequencies and
 * amplitudes, plus phases when the entity has phase, on top of the DynamicEntityState base.
 * CreateValueStates builds the arrays with display ranges converted into their units, and
 * CreateProperties adds a Boolean HasPhase property. UpdateValue copies each live item's arrays
 * into the nodes, and ExtractHistoricItem returns one array for a historic read. The phase flag
 * decides whether Phases is created, listed, updated and matched; with the flag false, that node
 * stays null. The frequency unit depends on the sampling mode in the entity or item configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using dataEntities = ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using dataItems = ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class SpectrumDataEntityState : DynamicEntityState
    {
        // ====================================================================
        // PROPERTIES
        // ====================================================================

        #region Frequencies

        public ArrayItemState<float[]> Frequencies
        {
            get;
            set;
        }

        #endregion

        #region Phase

        public ArrayItemState<float[]> Phases
        {
            get;
            set;
        }

        #endregion

        #region Amplitudes

        public ArrayItemState<float[]> Amplitudes
        {
            get;
            set;
        }

        #endregion

        // ====================================================================
        // METHODS
        // ====================================================================

        #region Constructors

        public SpectrumDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, dataEntities.IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        { }

        #endregion

        #region IValueStateCollection Members

        /// <inheritdoc/>
        /// <exception cref="InvalidOperationException" />
        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // The phase flag is read from the entity, so an entity that is not a spectrum entity
            // cannot be listed and throws.
            if (Entity is not dataEntities.ISpectrumDataEntity spectrumDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            // With phase, the order is Frequencies, Amplitudes, Phases. Without phase, Phases is
            // left out because it was never created.
            if (spectrumDataEntity.HasPhase)
            {
                return new ArrayItemState<float[]>[] { Frequencies, Amplitudes, Phases }.Concat(base.GetValueNodes());
            }

            return new ArrayItemState<float[]>[] { Frequencies, Amplitudes }.Concat(base.GetValueNodes());
        }

        #endregion

        #region IValueStateConverter Members

        /// <inheritdoc/>
        public override DataValue ExtractHistoricItem(DataItemState targetState, dataItems.ILantariaDataItem dataItem)
        {
            // This check runs first, so a non-spectrum item throws even when targetState belongs
            // to the base.
            if (dataItem is not dataItems.ILantariaSpectrumDataItem spectrumDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            var configuration = spectrumDataItem.Configuration;

            if (ReferenceEquals(Frequencies, targetState))
            {
                // Frequencies are converted without rectifiers into the default unit of the
                // frequency quantity that the configuration returns for its own sampling mode.
                return StateHelper.BuildHistoricDataItem(configuration.GetFrequencyPhysicalQuantity(configuration.Sampling.Mode).DefaultUnit, null, null, spectrumDataItem.FrequencyValues, dataItem);
            }

            if (ReferenceEquals(Amplitudes, targetState))
            {
                return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, spectrumDataItem.AmplitudeValues, dataItem);
            }

            // The phase branch also requires the item configuration to report phase; otherwise the
            // call falls through to the base.
            if (ReferenceEquals(Phases, targetState) && configuration.HasPhase)
            {
                // Phases use the default unit of the system phase quantity, together with the
                // separate phase rectifier pair.
                return StateHelper.BuildHistoricDataItem(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit, configuration.PhaseMeasuredDataRectifier, configuration.PhasePreferredRectifier, spectrumDataItem.PhaseValues, dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #endregion

        #region DynamicEntityState Members

        /// <inheritdoc/>
        public override void UpdateValue(dataItems.ILantariaDataItem dataItem)
        {
            // Base nodes are updated before the item type is checked.
            base.UpdateValue(dataItem);

            if (dataItem is not dataItems.ILantariaSpectrumDataItem spectrumDataItem)
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), nameof(dataItem));
            }

            var configuration = spectrumDataItem.Configuration;

            // The frequency unit is resolved once per update from the item's sampling mode, which
            // is the same unit ExtractHistoricItem uses.
            var frequencyUnit = configuration.GetFrequencyPhysicalQuantity(configuration.Sampling.Mode).DefaultUnit;

            StateHelper.UpdateOneDimensionArrayItemState(Frequencies, frequencyUnit, null, null, spectrumDataItem.FrequencyValues, spectrumDataItem);
            StateHelper.UpdateOneDimensionArrayItemState(Amplitudes, configuration.DefaultUnit, configuration.MeasuredDataRectifier, configuration.PreferredRectifier, spectrumDataItem.AmplitudeValues, spectrumDataItem);

            // Phase values are written only when the item's configuration has phase. Here the flag
            // comes from the item, while GetValueNodes and CreateValueStates take it from the
            // entity.
            if (configuration.HasPhase)
            {
                StateHelper.UpdateOneDimensionArrayItemState(Phases, SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit, configuration.PhaseMeasuredDataRectifier, configuration.PhasePreferredRectifier, spectrumDataItem.PhaseValues, spectrumDataItem);
            }
        }

        /// <inheritdoc/>
        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            // The entity must be a spectrum entity to provide the frequency, amplitude and phase
            // ranges.
            if (Entity is not dataEntities.ISpectrumDataEntity spectrumpDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            const byte exponent = 5;
            const double sampling = 100;

            // The frequency unit comes from the entity's own sampling mode. Its bounds are then
            // converted by unit only, because frequency values carry no rectifiers.
            var frequencyUnit = spectrumpDataEntity.GetFrequencyPhysicalQuantity(spectrumpDataEntity.Sampling.Mode).DefaultUnit;
            var frequencyMaximum = spectrumpDataEntity.FrequencyMaxFullDisplayValue.ConvertTo(frequencyUnit);
            var frequencyMinimum = spectrumpDataEntity.FrequencyMinFullDisplayValue.ConvertTo(frequencyUnit);

            var amplitudeUnit = spectrumpDataEntity.DefaultUnit;
            // Amplitude bounds use the same measured and preferred rectifier pair as live
            // amplitudes.
            var amplitudeMaximum = spectrumpDataEntity.MaxFullDisplayValue.ConvertTo(amplitudeUnit, spectrumpDataEntity.MeasuredDataRectifier, spectrumpDataEntity.PreferredRectifier);
            var amplitudeMinimum = spectrumpDataEntity.MinFullDisplayValue.ConvertTo(amplitudeUnit, spectrumpDataEntity.MeasuredDataRectifier, spectrumpDataEntity.PreferredRectifier);

            // Each array node receives its own name twice, its unit, its converted range, a
            // preferred rectifier (none for frequencies) and the shared sampling and exponent
            // constants.
            Frequencies = StateHelper.CreateOneDimensionArrayItemState<float[]>(this, NodeIdGenerator, FrequenciesName, SystemContext, frequencyUnit, frequencyMinimum.Value, frequencyMaximum.Value, FrequenciesName, null, sampling, exponent, true);
            Amplitudes = StateHelper.CreateOneDimensionArrayItemState<float[]>(this, NodeIdGenerator, AmplitudesName, SystemContext, amplitudeUnit, amplitudeMinimum.Value, amplitudeMaximum.Value, AmplitudesName, spectrumpDataEntity.PreferredRectifier, sampling, exponent, true);

            // Phase bounds are read and Phases is created only for entities with phase; otherwise
            // the phase display values are never touched.
            if (spectrumpDataEntity.HasPhase)
            {
                var phaseUnit = SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit;
                var phaseMaximum = spectrumpDataEntity.PhaseMaxFullDisplayValue.ConvertTo(phaseUnit, spectrumpDataEntity.PhaseMeasuredDataRectifier, spectrumpDataEntity.PhasePreferredRectifier);
                var phaseMinimum = spectrumpDataEntity.PhaseMinFullDisplayValue.ConvertTo(phaseUnit, spectrumpDataEntity.PhaseMeasuredDataRectifier, spectrumpDataEntity.PhasePreferredRectifier);

                Phases = StateHelper.CreateOneDimensionArrayItemState<float[]>(this, NodeIdGenerator, PhasesName, SystemContext, phaseUnit, phaseMinimum.Value, phaseMaximum.Value, PhasesName, spectrumpDataEntity.PhasePreferredRectifier, sampling, exponent, true);
            }
        }

        /// <inheritdoc/>
        protected override void CreateProperties()
        {
            // Base properties are created first. The added Boolean property carries the same
            // HasPhase flag that decides whether a Phases node exists.
            base.CreateProperties();

            if (Entity is not dataEntities.ISpectrumDataEntity spectrumpDataEntity)
            {
                throw new InvalidOperationException(nameof(Entity));
            }

            StateHelper.CreateProperty(this, NodeIdGenerator, HasPhaseName, spectrumpDataEntity.HasPhase, DataTypeIds.Boolean, null);
        }

        #endregion

    }
}
