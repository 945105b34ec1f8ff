/*
 * Builds analysis parameter items from configured entities and fills a copy of each item with
 * readings taken from a measured data item. The first CreateNewAnalysisParameter overload narrows
 * the entity dictionary to the requested definitions. It requires every selected entity to be of
 * one entity class, makes a fresh item of the matching item class from the first entity, and
 * passes it to the second overload. The second overload picks a creator by the item's exact
 * runtime type from a static table that the static constructor fills once. Each creator checks its
 * inputs, clones the item, and copies values, units, rectifiers and sampling data from the data
 * item into the clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
    /// <summary>
    /// Stateless apart from the static creator table, so both overloads can be called directly
    /// without creating an instance.
    /// </summary>
    internal class AnalysisParameterFactory
    {
        /// <summary>
        /// Keyed by the concrete item class, with one creator per supported item class. Outside the
        /// static constructor it is only read, never changed.
        /// </summary>
        private static readonly Dictionary<Type, IObjectCreator> m_typeMapping = new();

        /// <summary>
        /// Registers the eight item classes, one creator each. Dictionary.Add throws on a duplicate
        /// key, so registering the same item class twice would fail type initialization.
        /// </summary>
        static AnalysisParameterFactory()
        {
            m_typeMapping.Add(typeof(ScalarAnalysisParameterItem), new ScalarAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(PhasorAnalysisParameterItem), new PhasorAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(VectorAnalysisParameterItem), new VectorAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(FrequencyLineAnalysisParameterItem), new FrequencyLineAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(CartesianPairAnalysisParameterItem), new CartesianPairAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(WaveformAnalysisParameterItem), new WaveformAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(SpectrumAnalysisParameterItem), new SpectrumAnalysisParameterItemObjectCreator());

            m_typeMapping.Add(typeof(OrbitAnalysisParameterItem), new OrbitAnalysisParameterItemObjectCreator());
        }

        /// <summary>
        /// Returns null when nothing matches. That happens for empty input, for entities of mixed
        /// classes, and for entities that share a class but differ in Type. Only the first selected
        /// entity supplies the node id and definition id, and the item is stamped with the current
        /// environment time before the data item is applied.
        /// </summary>
        public static IAnalysisParameterItem CreateNewAnalysisParameter(IEnumerable<AnalysisParameterDefinition> analysisParameterDefinitions, IDictionary<AnalysisParameterDefinition, IAnalysisParameterEntity> analysisParameterEntities, LantariaDataItem dataItem)
        {
            List<IAnalysisParameterEntity> analysisParameter = new();
            // Keeps only dictionary entries whose key appears in the definitions, and takes their
            // entity values in dictionary enumeration order. Each entry costs a linear Contains
            // scan over the definitions.
            analysisParameter.AddRange(analysisParameterEntities.Where(ap => analysisParameterDefinitions.Contains(ap.Key)).Select(ap => ap.Value));

            // An empty selection produces no groups, so the loop body never runs and the method
            // falls through to the final return.
            foreach (var analysisParameterEntity in analysisParameter.GroupBy(e => e.Type))
            {
                var analysisParameterEntities2 = analysisParameterEntity.ToList();
                // A group passes only if all of its entities are of this class and it holds every
                // selected entity. Example: three scalar entities with the same Type form one
                // group of three, so 3 == 3 and a scalar item is built. Two scalar entities plus
                // one vector entity make no group reach 3, so null is returned. The checks run in
                // a fixed order, and the first one that passes decides the item class.
                if (analysisParameterEntities2.OfType<WaveformAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    // Uses the first entity of the whole filtered list, which in the passing case
                    // is also the first entity of the only group.
                    var toBeCreatedWaveformAnalysisParameterEntity = analysisParameter.First();
                    // The new item takes its ids from the entity's configuration node and
                    // definition, and its timestamp from LantariaEnvironment.Instance.Now. It is
                    // then filled by the creator registered for WaveformAnalysisParameterItem.
                    return CreateNewAnalysisParameter(new WaveformAnalysisParameterItem(toBeCreatedWaveformAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedWaveformAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<SpectrumAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedSpectrumAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new SpectrumAnalysisParameterItem(toBeCreatedSpectrumAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedSpectrumAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<OrbitAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedOrbitAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new OrbitAnalysisParameterItem(toBeCreatedOrbitAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedOrbitAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<ScalarAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreateScalarAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new ScalarAnalysisParameterItem(toBeCreateScalarAnalysisParameterEntity.ConfigurationNode.Id, toBeCreateScalarAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<VectorAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedVectorAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new VectorAnalysisParameterItem(toBeCreatedVectorAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedVectorAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<CartesianPairAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedCartesianPairAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new CartesianPairAnalysisParameterItem(toBeCreatedCartesianPairAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedCartesianPairAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<FrequencyLineAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedFrequencyLineAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new FrequencyLineAnalysisParameterItem(toBeCreatedFrequencyLineAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedFrequencyLineAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }

                if (analysisParameterEntities2.OfType<PhasorAnalysisParameterEntity>().Count() == analysisParameter.Count)
                {
                    var toBeCreatedPhasorAnalysisParameterEntity = analysisParameter.First();
                    return CreateNewAnalysisParameter(new PhasorAnalysisParameterItem(toBeCreatedPhasorAnalysisParameterEntity.ConfigurationNode.Id, toBeCreatedPhasorAnalysisParameterEntity.Definition.Id, LantariaEnvironment.Instance.Now), dataItem);
                }
            }

            // Reached when no entity class covered all selected entities, including the empty
            // case.
            return null;
        }

        /// <summary>
        /// Dispatches on the item's runtime type. A null item throws at the GetType call. An
        /// instance of a subclass of a registered class has a different runtime type, so it is
        /// rejected here.
        /// </summary>
        public static IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
        {
            // Unregistered item types are reported with NotSupportedException before any creator
            // is chosen.
            if (!m_typeMapping.ContainsKey(analysisParameterItem.GetType()))
            {
                throw new NotSupportedException(StringTable.Get(14180));
            }

            // The creator returns a new filled item. The item passed in here is only cloned.
            return m_typeMapping[analysisParameterItem.GetType()].CreateNewAnalysisParameter(analysisParameterItem, dataItem);
        }

        /// <summary>
        /// Common shape of the per-class creators. Each creator receives an item template and a
        /// data item and returns a filled clone of the template.
        /// </summary>
        private interface IObjectCreator
        {
            IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem);
        }

        /// <summary>
        /// Fills a scalar item from an ILantariaScalarDataItem.
        /// </summary>
        private class ScalarAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(14138));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(14092));
                }

                // Both type checks come before any cast, so a mismatched item or data item yields
                // an ArgumentException instead of an InvalidCastException.
                if (!(analysisParameterItem is ScalarAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(14107), StringTable.Get(14138));
                }

                if (!(dataItem is ILantariaScalarDataItem))
                {
                    throw new ArgumentException(StringTable.Get(14038), StringTable.Get(14092));
                }

                // All writes go to the object returned by Clone, not to the argument.
                var scalarAnalysisParameterItem = (ScalarAnalysisParameterItem)analysisParameterItem.Clone();
                var scalarDataItem = (ILantariaScalarDataItem)dataItem;
                // The raw reading is interpreted in the physical quantity's reference unit and
                // converted to the configuration's default unit. The stored value is therefore in
                // the unit the configuration names as default.
                scalarAnalysisParameterItem.Value = new PhysicalValue(scalarDataItem.Value, scalarDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(scalarDataItem.Configuration.DefaultUnit);
                // The rectifier comes from the data item's configuration, not from the template
                // item.
                scalarAnalysisParameterItem.Rectifier = scalarDataItem.Configuration.MeasuredDataRectifier;
                return scalarAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills a phasor item with amplitude, frequency and phase from an ILantariaPhasorDataItem.
        /// </summary>
        private class PhasorAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15054));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(14856));
                }

                if (!(analysisParameterItem is PhasorAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(14855), StringTable.Get(15054));
                }

                if (!(dataItem is ILantariaPhasorDataItem))
                {
                    throw new ArgumentException(StringTable.Get(15796), StringTable.Get(14856));
                }

                var phasorAnalysisParameterItem = (PhasorAnalysisParameterItem)analysisParameterItem.Clone();
                var phasorDataItem = (ILantariaPhasorDataItem)dataItem;
                // The amplitude uses the main quantity's reference unit and the configuration's
                // default unit.
                phasorAnalysisParameterItem.AmplitudeValue = new PhysicalValue(phasorDataItem.Value.Amplitude, phasorDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(phasorDataItem.Configuration.DefaultUnit);
                // Frequency and phase each use their own physical quantity for both the source
                // reference unit and the target default unit.
                phasorAnalysisParameterItem.FrequencyValue = new PhysicalValue(phasorDataItem.Value.Frequency, phasorDataItem.Configuration.FrequencyPhysicalQuantity.ReferenceUnit, true).ConvertTo(phasorDataItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit);
                phasorAnalysisParameterItem.PhaseValue = new PhysicalValue(phasorDataItem.Value.Phase, phasorDataItem.Configuration.PhasePhysicalQuantity.ReferenceUnit, true).ConvertTo(phasorDataItem.Configuration.PhasePhysicalQuantity.DefaultUnit);
                // Amplitude and phase take separate rectifiers from the configuration, and
                // frequency takes none.
                phasorAnalysisParameterItem.AmplitudeRectifier = phasorDataItem.Configuration.MeasuredDataRectifier;
                phasorAnalysisParameterItem.PhaseRectifier = phasorDataItem.Configuration.PhaseMeasuredDataRectifier;
                return phasorAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills a vector item with amplitude and phase from an ILantariaVectorDataItem, converting
        /// each the same way as the phasor creator but without frequency.
        /// </summary>
        private class VectorAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15056));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(14983));
                }

                if (!(analysisParameterItem is VectorAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(14948), StringTable.Get(15056));
                }

                if (!(dataItem is ILantariaVectorDataItem))
                {
                    throw new ArgumentException(StringTable.Get(15809), StringTable.Get(14983));
                }

                var vectorAnalysisParameterItem = (VectorAnalysisParameterItem)analysisParameterItem.Clone();
                var vectorDataItem = (ILantariaVectorDataItem)dataItem;
                // The amplitude follows the main quantity's units, and the phase follows the phase
                // quantity's own reference and default units.
                vectorAnalysisParameterItem.AmplitudeValue = new PhysicalValue(vectorDataItem.Value.Amplitude, vectorDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(vectorDataItem.Configuration.DefaultUnit);
                vectorAnalysisParameterItem.PhaseValue = new PhysicalValue(vectorDataItem.Value.Phase, vectorDataItem.Configuration.PhasePhysicalQuantity.ReferenceUnit, true).ConvertTo(vectorDataItem.Configuration.PhasePhysicalQuantity.DefaultUnit);
                vectorAnalysisParameterItem.AmplitudeRectifier = vectorDataItem.Configuration.MeasuredDataRectifier;
                vectorAnalysisParameterItem.PhaseRectifier = vectorDataItem.Configuration.PhaseMeasuredDataRectifier;
                return vectorAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills a frequency line item with amplitude and frequency from an
        /// ILantariaFrequencyLineDataItem.
        /// </summary>
        private class FrequencyLineAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15681));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15652));
                }

                if (!(analysisParameterItem is FrequencyLineAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(15667), StringTable.Get(15681));
                }

                if (!(dataItem is ILantariaFrequencyLineDataItem))
                {
                    throw new ArgumentException(StringTable.Get(15606), StringTable.Get(15652));
                }

                var vectorAnalysisParameterItem = (FrequencyLineAnalysisParameterItem)analysisParameterItem.Clone();
                var vectorDataItem = (ILantariaFrequencyLineDataItem)dataItem;
                // The amplitude is converted to the configuration's default unit, and the
                // frequency to its own quantity's default unit. Only the amplitude gets a
                // rectifier.
                vectorAnalysisParameterItem.AmplitudeValue = new PhysicalValue(vectorDataItem.Value.Amplitude, vectorDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(vectorDataItem.Configuration.DefaultUnit);
                vectorAnalysisParameterItem.FrequencyValue = new PhysicalValue(vectorDataItem.Value.Frequency, vectorDataItem.Configuration.FrequencyPhysicalQuantity.ReferenceUnit, true).ConvertTo(vectorDataItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit);
                vectorAnalysisParameterItem.AmplitudeRectifier = vectorDataItem.Configuration.MeasuredDataRectifier;
                return vectorAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Builds a cartesian pair item from vector data, using the data item's cartesian X and Y
        /// components instead of amplitude and phase.
        /// </summary>
        private class CartesianPairAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(14886));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(16324));
                }

                if (!(analysisParameterItem is CartesianPairAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(16339), StringTable.Get(14886));
                }

                // Accepts vector data items, which are the same data interface the vector creator
                // uses.
                if (!(dataItem is ILantariaVectorDataItem))
                {
                    throw new ArgumentException(StringTable.Get(16278), StringTable.Get(16324));
                }

                var cartesianPairAnalysisParameterItem = (CartesianPairAnalysisParameterItem)analysisParameterItem.Clone();
                var lantariaVectorDataItem = (ILantariaVectorDataItem)dataItem;
                // X and Y share the main physical quantity, so both go from its reference unit to
                // the same default unit.
                cartesianPairAnalysisParameterItem.XValue = new PhysicalValue(lantariaVectorDataItem.CartesianValue.X, lantariaVectorDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(lantariaVectorDataItem.Configuration.DefaultUnit);
                cartesianPairAnalysisParameterItem.YValue = new PhysicalValue(lantariaVectorDataItem.CartesianValue.Y, lantariaVectorDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true).ConvertTo(lantariaVectorDataItem.Configuration.DefaultUnit);
                cartesianPairAnalysisParameterItem.XRectifier = lantariaVectorDataItem.Configuration.MeasuredDataRectifier;
                // Both axes receive the single MeasuredDataRectifier of the configuration.
                cartesianPairAnalysisParameterItem.YRectifier = lantariaVectorDataItem.Configuration.MeasuredDataRectifier;
                return cartesianPairAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills a waveform item with the sample series, x-axis start values, speed, units and
        /// sampling data of a waveform data item.
        /// </summary>
        private class WaveformAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(16217));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(16163));
                }

                // Only the item is type-checked. The data item is cast directly below, so a data
                // item that is not an ILantariaWaveformDataItem throws InvalidCastException there.
                if (!(analysisParameterItem is WaveformAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(16186), StringTable.Get(16217));
                }

                var waveformAnalysisParameterItem = (WaveformAnalysisParameterItem)analysisParameterItem.Clone();
                var waveformDataItem = (ILantariaWaveformDataItem)dataItem;
                waveformAnalysisParameterItem.AmplitudeValues = new float[waveformDataItem.AmplitudeValues.Length];
                // For each sampling mode the value is the last elapsed-time value when that mode
                // is available, and 0 otherwise. Example: elapsed times 0, 0.5 and 1.0 give 1.0.
                // LINQ Last throws if an available sequence is empty.
                waveformAnalysisParameterItem.InitialFixedFrequencyXValue = waveformDataItem.CanGetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency) ? waveformDataItem.GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency).Last() : 0.0f;
                waveformAnalysisParameterItem.InitialOrderTrackedXValue = waveformDataItem.CanGetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked) ? waveformDataItem.GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked).Last() : 0.0f;
                waveformAnalysisParameterItem.AmplitudeValues = waveformDataItem.AmplitudeValues;

                // SpeedValue is set only when the data item reports speed, and otherwise keeps
                // whatever the clone holds. Speed is tagged with the main quantity's reference
                // unit and is not converted.
                if (waveformDataItem.IsSpeedAvailable)
                {
                    waveformAnalysisParameterItem.SpeedValue = new PhysicalValue(waveformDataItem.Speed, waveformDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true);
                }

                waveformAnalysisParameterItem.AmplitudeRectifier = waveformDataItem.Configuration.MeasuredDataRectifier;
                // The amplitude samples are not unit-converted, so the unit recorded with them is
                // the reference unit, not the default unit.
                waveformAnalysisParameterItem.AmplitudeUnit = waveformDataItem.Configuration.PhysicalQuantity.ReferenceUnit;
                waveformAnalysisParameterItem.SamplingSettings = waveformDataItem.SamplingSettings;
                // A tacho synchronization index is preferred when the data item implements
                // ITachoSynchronizableItem. Otherwise the waveform's own synchronization index is
                // used.
                waveformAnalysisParameterItem.SynchronizationIndex = dataItem is ITachoSynchronizableItem tachoSynchronizableItem ? tachoSynchronizableItem.TachoSynchronizationIndex : waveformDataItem.SynchronizationIndex;
                return waveformAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills a spectrum item with amplitudes, start frequency and order, speed, units and
        /// optional phase from a spectrum data item. As in the waveform creator, the data item is
        /// cast without a prior type check.
        /// </summary>
        private class SpectrumAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15538));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15492));
                }

                if (!(analysisParameterItem is SpectrumAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(15507), StringTable.Get(15538));
                }

                var spectrumAnalysisParameterItem = (SpectrumAnalysisParameterItem)analysisParameterItem.Clone();
                var spectrumDataItem = (ILantariaSpectrumDataItem)dataItem;
                spectrumAnalysisParameterItem.AmplitudeValues = new float[spectrumDataItem.AmplitudeValues.Length];
                // Unlike the waveform and orbit creators, this takes the first value of each
                // frequency axis. An unavailable mode gives 0, and an empty available sequence
                // makes LINQ First throw.
                spectrumAnalysisParameterItem.InitialFrequencyValue = spectrumDataItem.CanGetFrequencyValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency) ? spectrumDataItem.GetFrequencyValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency).First() : 0.0f;
                spectrumAnalysisParameterItem.InitialOrderValue = spectrumDataItem.CanGetFrequencyValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked) ? spectrumDataItem.GetFrequencyValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked).First() : 0.0f;
                spectrumAnalysisParameterItem.AmplitudeValues = spectrumDataItem.AmplitudeValues;

                // Speed availability is read through the base data item here, while the value is
                // read through the spectrum interface.
                if (dataItem.IsSpeedAvailable)
                {
                    spectrumAnalysisParameterItem.SpeedValue = new PhysicalValue(spectrumDataItem.Speed, spectrumDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true);
                }

                spectrumAnalysisParameterItem.AmplitudeRectifier = spectrumDataItem.Configuration.MeasuredDataRectifier;
                spectrumAnalysisParameterItem.AmplitudeUnit = spectrumDataItem.Configuration.PhysicalQuantity.ReferenceUnit;
                spectrumAnalysisParameterItem.SamplingSettings = spectrumDataItem.SamplingSettings;

                // Phase is copied only when the spectrum reports phase and actually carries a
                // phase array. Otherwise the clone's phase fields stay as they were.
                if (spectrumDataItem.HasPhase && spectrumDataItem.PhaseValues != null)
                {
                    spectrumAnalysisParameterItem.PhaseValues = new float[spectrumDataItem.PhaseValues.Length];
                    spectrumAnalysisParameterItem.PhaseValues = spectrumDataItem.PhaseValues;
                    // The phase values are tagged with the system-wide phase reference unit, not a
                    // unit from the data item's configuration.
                    spectrumAnalysisParameterItem.PhaseUnit = SystemUnitsProvider.PhysicalQuantities.Phase.ReferenceUnit;
                }

                return spectrumAnalysisParameterItem;
            }
        }

        /// <summary>
        /// Fills an orbit item with the X and Y series, time-axis end values, speed, units,
        /// sampling data and synchronization index of an orbit data item. The data item is cast
        /// without a prior type check.
        /// </summary>
        private class OrbitAnalysisParameterItemObjectCreator : IObjectCreator
        {
            public IAnalysisParameterItem CreateNewAnalysisParameter(IAnalysisParameterItem analysisParameterItem, LantariaDataItem dataItem)
            {
                if (analysisParameterItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(15443));
                }

                if (dataItem == null)
                {
                    throw new ArgumentNullException(StringTable.Get(16333));
                }

                if (!(analysisParameterItem is OrbitAnalysisParameterItem))
                {
                    throw new ArgumentException(StringTable.Get(917), StringTable.Get(15443));
                }

                // The clone receives every value below, so the template item passed in stays as it
                // was.
                var orbitAnalysisParameterItem = (OrbitAnalysisParameterItem)analysisParameterItem.Clone();
                var orbitDataItem = (ILantariaOrbitDataItem)dataItem;
                // Each sampling mode contributes the last time value when it is available, and 0
                // otherwise. LINQ Last throws on an empty available sequence.
                orbitAnalysisParameterItem.InitialFixedFrequencyWaveformXValue = orbitDataItem.CanGetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency) ? orbitDataItem.GetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency).Last() : 0.0f;
                orbitAnalysisParameterItem.InitialOrderTrackedWaveformXValue = orbitDataItem.CanGetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked) ? orbitDataItem.GetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked).Last() : 0.0f;
                orbitAnalysisParameterItem.XValues = new float[orbitDataItem.XMeasuredValues.Length];
                orbitAnalysisParameterItem.YValues = new float[orbitDataItem.YMeasuredValues.Length];
                orbitAnalysisParameterItem.XValues = orbitDataItem.XMeasuredValues;
                orbitAnalysisParameterItem.YValues = orbitDataItem.YMeasuredValues;

                if (dataItem.IsSpeedAvailable)
                {
                    // Speed is set only if the base data item reports it, and is tagged with the
                    // main quantity's reference unit without conversion.
                    orbitAnalysisParameterItem.SpeedValue = new PhysicalValue(orbitDataItem.Speed, orbitDataItem.Configuration.PhysicalQuantity.ReferenceUnit, true);
                }

                orbitAnalysisParameterItem.XYRectifier = orbitDataItem.Configuration.MeasuredDataRectifier;
                // One rectifier and one unit cover both axes. Both come from the main
                // configuration, and the X and Y samples are stored unconverted in the reference
                // unit.
                orbitAnalysisParameterItem.XYUnit = orbitDataItem.Configuration.PhysicalQuantity.ReferenceUnit;
                orbitAnalysisParameterItem.SamplingSettings = orbitDataItem.SamplingSettings;
                // Uses the same rule as the waveform creator. A tacho synchronization index wins
                // when available, and the orbit's own index is used otherwise.
                orbitAnalysisParameterItem.SynchronizationIndex = dataItem is ITachoSynchronizableItem tachoSynchronizableItem ? tachoSynchronizableItem.TachoSynchronizationIndex : orbitDataItem.SynchronizationIndex;
                return orbitAnalysisParameterItem;
            }
        }
    }
}
