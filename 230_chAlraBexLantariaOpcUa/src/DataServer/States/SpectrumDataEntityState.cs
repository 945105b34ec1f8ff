/*
 * Exposes a spectrum entity as float array nodes for frequencies and amplitudes, plus phases when
 * the configuration's HasPhase flag is set, on top of DynamicEntityState. CreateValueStates builds
 * the nodes with display ranges converted into their units, and the frequency unit depends on the
 * configured sampling mode. CreateProperties publishes HasPhase itself. UpdateValue writes each
 * live spectrum item's arrays into the nodes, and ExtractHistoricItem builds a historic DataValue
 * from the same arrays, both with the same unit choices as creation. HasPhase gates every access
 * to Phases, which stays null when the flag is off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;
using Calrito.Opc.Ua.Server;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    /// <summary>
    /// Location of the Configuration : ch.AlraBex.Lantaria.Common.Configuration.DataEntities
    /// </summary>
    public class SpectrumDataEntityState : DynamicEntityState
    {
        #region BaseValueState Properties
        /// <summary>
        /// Frequency axis values, in the default unit of the frequency quantity that the sampling
        /// mode selects.
        /// </summary>
        public ArrayItemState<float[]> Frequencies { get; set; }
        /// <summary>
        /// Created only when HasPhase is true; otherwise it stays null and GetValueNodes,
        /// UpdateValue and ExtractHistoricItem skip it.
        /// </summary>
        public ArrayItemState<float[]> Phases { get; set; }
        public ArrayItemState<float[]> Amplitudes { get; set; }
        #endregion BaseValueState Properties

        public SpectrumDataEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        public override IEnumerable<BaseDataVariableState> GetValueNodes()
        {
            // Unlike the other overrides, listing the nodes reads the configuration, and it throws
            // when the entity is not a spectrum entity.
            if (!(Entity is ISpectrumDataEntity spectrumDataItemConfiguration))
            {
                throw new InvalidOperationException("expected ISpectrumDataEntity entity");
            }

            // With HasPhase set the list is Frequencies, Amplitudes, Phases, then the inherited
            // nodes; without it the null Phases entry is left out.
            if (spectrumDataItemConfiguration.HasPhase)
            {
                return new BaseDataVariableState[] { Frequencies, Amplitudes, Phases }.Concat(base.GetValueNodes());
            }

            return new BaseDataVariableState[] { Frequencies, Amplitudes }.Concat(base.GetValueNodes());
        }

        public override DataValue ExtractHistoricItem(DataItemState targetState, ILantariaDataItem dataItem)
        {
            if (!(dataItem is ILantariaSpectrumDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaSpectrumDataItem type expected");
            }

            if (Frequencies == targetState)
            {
                // The unit is resolved from the sampling mode the same way as in
                // CreateValueStates, so historic frequencies carry the node's unit.
                return StateHelper.BuildHistoricDataItem(
                                    lantariaDataItem.Configuration.GetFrequencyPhysicalQuantity(lantariaDataItem.Configuration.Sampling.Mode).DefaultUnit,
                                    lantariaDataItem.FrequencyValues,
                                    dataItem);
            }

            // Amplitudes use the item's configured default unit, as in UpdateValue.
            if (Amplitudes == targetState)
            {
                return StateHelper.BuildHistoricDataItem(lantariaDataItem.Configuration.DefaultUnit,
                    lantariaDataItem.AmplitudeValues,
                    dataItem);
            }

            // The extra HasPhase test keeps phase history from being built for a configuration
            // without phase data; such a target falls through to the base class.
            if (Phases == targetState && lantariaDataItem.Configuration.HasPhase)
            {
                return StateHelper.BuildHistoricDataItem(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit,
                    lantariaDataItem.PhaseValues,
                    dataItem);
            }

            return base.ExtractHistoricItem(targetState, dataItem);
        }

        #region NodeState Extensions
        public override void UpdateValue(ILantariaDataItem dataItem)
        {
            // Base nodes are updated before the type check, so they change even when a
            // non-spectrum item then throws.
            base.UpdateValue(dataItem);

            if (!(dataItem is ILantariaSpectrumDataItem lantariaDataItem))
            {
                throw new ArgumentOutOfRangeException(nameof(dataItem), "ILantariaSpectrumDataItem type expected");
            }

            // Resolved on each update from the item's own configuration and sampling mode.
            Unit frequencyUnit = lantariaDataItem.Configuration.GetFrequencyPhysicalQuantity(lantariaDataItem.Configuration.Sampling.Mode).DefaultUnit;
            StateHelper.UpdateOneDimensionArrayItemState(Frequencies,
                frequencyUnit,
                lantariaDataItem.FrequencyValues,
                lantariaDataItem);

            StateHelper.UpdateOneDimensionArrayItemState(Amplitudes,
                lantariaDataItem.Configuration.DefaultUnit,
                lantariaDataItem.AmplitudeValues,
                lantariaDataItem);

            // Without phase, only frequencies and amplitudes are written, because Phases was never
            // created.
            if (lantariaDataItem.Configuration.HasPhase)
            {
                StateHelper.UpdateOneDimensionArrayItemState(Phases,
                    SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit,
                    lantariaDataItem.PhaseValues,
                    lantariaDataItem);
            }
        }

        protected override void CreateValueStates()
        {
            base.CreateValueStates();

            if (!(Entity is ISpectrumDataEntity spectrumConfiguration))
            {
                throw new InvalidOperationException("expected ISpectrumDataEntity, but Entity was neither IWaveformItem nor IDataEntity");
            }

            // The sampling mode picks the frequency quantity, and its default unit becomes the
            // node unit; both frequency limits are converted into it below.
            Unit frequencyUnit = spectrumConfiguration.GetFrequencyPhysicalQuantity(spectrumConfiguration.Sampling.Mode).DefaultUnit;

            PhysicalValue maxFrequency = spectrumConfiguration.FrequencyMaxFullDisplayValue.ConvertTo(frequencyUnit);
            PhysicalValue minFrequency = spectrumConfiguration.FrequencyMinFullDisplayValue.ConvertTo(frequencyUnit);

            Unit unit = spectrumConfiguration.DefaultUnit;

            // Amplitude limits are converted into the entity's default unit, the same unit
            // UpdateValue writes in.
            PhysicalValue maxAmplitude = spectrumConfiguration.MaxFullDisplayValue.ConvertTo(unit);
            PhysicalValue minAmplitude = spectrumConfiguration.MinFullDisplayValue.ConvertTo(unit);


            // Frequencies get no rectifier, while Amplitudes and Phases take theirs from the
            // configuration.
            Frequencies = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                              NodeIdGenerator,
                              "Frequencies",
                              SystemContext,
                              frequencyUnit,
                              minFrequency.Value,
                              maxFrequency.Value,
                              "Frequencies",
                              null,
                              100d,
                              5,
                              true);

            Amplitudes = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                              NodeIdGenerator,
                              "Amplitudes",
                              SystemContext,
                              unit,
                              minAmplitude.Value,
                              maxAmplitude.Value,
                              "Amplitudes",
                              spectrumConfiguration.MeasuredDataRectifier,
                              100d,
                              5,
                              true);

            // The phase node is built only under the same flag that GetValueNodes, UpdateValue and
            // ExtractHistoricItem check.
            if (spectrumConfiguration.HasPhase)
            {
                // Phase uses the system default phase unit rather than a unit from the spectrum
                // configuration.
                Unit phaseUnit = SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit;

                // Phase limits are converted only here, so a configuration without phase never has
                // them read.
                PhysicalValue maxPhase = spectrumConfiguration.PhaseMaxFullDisplayValue.ConvertTo(phaseUnit);
                PhysicalValue minPhase = spectrumConfiguration.PhaseMinFullDisplayValue.ConvertTo(phaseUnit);

                Phases = StateHelper.CreateOneDimensionArrayItemState<float[]>(this,
                   NodeIdGenerator,
                   "Phases",
                   SystemContext,
                   phaseUnit,
                   minPhase.Value,
                   maxPhase.Value,
                   "Phases",
                   spectrumConfiguration.PhaseMeasuredDataRectifier,
                   100d,
                   5,
                   true);
            }
        }

        protected override void CreateProperties()
        {
            base.CreateProperties();

            if (!(Entity is ISpectrumDataEntity spectrumDataEntityConfiguration))
            {
                throw new InvalidOperationException(
                    "expected ISpectrumDataEntity, but Entity was neither ISpectrumDataEntity nor IDataEntity");
            }

            // Clients can read HasPhase to learn whether a Phases node exists.
            StateHelper.CreateProperty<bool>(this,
                NodeIdGenerator,
                "HasPhase",
                spectrumDataEntityConfiguration.HasPhase,
                global::Opc.Ua.DataTypeIds.Boolean,
                null);
        }
        #endregion NodeState Extensions
    }
}
