/*
 * Adapts Xmc processing-block configuration to the ICmAdapter contract by finding band-peak
 * frequency-line entities, wrapping them with their band limits as PhysicalValues, collecting
 * principal spectra and describing the frequency-domain extractions behind a spectrum. An
 * extraction counts as band-peak when it is an XmcFrequencyDomainExtraction whose Rectifier is
 * BandPeak or BandInterpolatedPeak; the query in GetBandPeakDataEntities,
 * TryGetTypedEntityAndExtractionForBandPeak and GetMatchingBandPeak each apply this same test.
 * Band limits always pass through GetBandUnit, so an unsupported band unit surfaces as
 * NotSupportedException from whichever method converts it. The class keeps no state of its own and
 * reads only the configuration, entity or spectrum handed to each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Xmc;

using static ch.AlraBex.Lantaria.SystemRectifierProvider.FrequencyDomain;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <inheritdoc cref="ICmAdapter" />
    public class XmcToCmAdapter : ICmAdapter
    {
        /// <inheritdoc />
        PackageIdentifier ICmAdapter.PackageIdentifier
        {
            get
            {
                // The identifier comes from CmGlobalProvider.PackageId, read on every access.
                return CmGlobalProvider.PackageId;
            }
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException"></exception>
        IEnumerable<CmBandDataEntityWrapper> ICmAdapter.GetBandPeakDataEntities(LantariaConfiguration configuration, SamplingMode samplingMode)
        {
            // Deferred query that keeps the blocks whose sampling mode matches, flattens their
            // extractions and keeps the band-peak frequency-domain ones, then flattens their
            // entities and keeps frequency-line entities; the casts are reached only after the
            // ExtractionType check because && short-circuits.
            var entities = configuration.GetProcessingBlocks<XmcDynamicProcessingBlock>()
                .Where(processingBlock => processingBlock.SamplingSettings.Mode == samplingMode)
                .Select(processingBlock => processingBlock.Extractions.AsEnumerable())
                .AggregateSafe((i, j) => i.Concat(j))
                .Where(extraction => extraction.ExtractionType == XmcExtractionType.FrequencyDomain && (((XmcFrequencyDomainExtraction)extraction).Rectifier == LineBandPeak.BandPeak || ((XmcFrequencyDomainExtraction)extraction).Rectifier == LineBandPeak.BandInterpolatedPeak))
                .Select(extraction => extraction.Entities.AsEnumerable())
                .AggregateSafe((i, j) => i.Concat(j))
                .Where(dataEntity => dataEntity is IFrequencyLineDataEntity);

            // Count() runs the whole deferred query once just to size the list, and the loop below
            // runs it again; only XmcMachineFrequencyLineDataEntity items are wrapped, so the
            // final count can be lower than this capacity.
            var bands = new List<CmBandDataEntityWrapper>(entities.Count());
            foreach (var item in entities.OfType<XmcMachineFrequencyLineDataEntity>())
            {
                var extraction = item.Extraction;

                // An unsupported band unit throws here and aborts the whole result, not just this
                // item.
                var unit = GetBandUnit(extraction.BandUnit);

                // The band start and stop are taken from the entity's owning extraction, so every
                // entity of one extraction gets the same range.
                bands.Add(new CmBandDataEntityWrapper(item, new PhysicalValue(extraction.BandStart, unit, true), new PhysicalValue(extraction.BandStop, unit, true)));
            }
            return bands;
        }

        /// <inheritdoc />
        /// <exception cref="ArgumentNullException"> <paramref name="entity"/> is not of type <see cref="IXmcSpectrumDataEntity"/> </exception>
        ISamplingSettings ICmAdapter.GetSamplingSettings(ISpectrumDataEntity entity)
        {
            // A null entity also fails this type test, so both null and a non-Xmc entity end in
            // ArgumentNullException.
            if (!(entity is IXmcSpectrumDataEntity))
            {
                throw new ArgumentNullException("Error in XmcCmAdapter: Unable to retrieve sampling settings from configuration for Data entity.");
            }

            var spectrum = entity as IXmcSpectrumDataEntity;
            return spectrum.Sampling;
        }

        /// <inheritdoc />
        bool ICmAdapter.TryGetWrappedBandPeakDataEntity(IFrequencyLineDataEntity entity, out CmBandDataEntityWrapper wrapper)
        {
            // Uses the same band-peak test as IsBandPeak and builds the same wrapper shape as
            // GetBandPeakDataEntities.
            if (TryGetTypedEntityAndExtractionForBandPeak(entity, out var typedEntity, out var extraction))
            {
                var unit = GetBandUnit(extraction.BandUnit);
                wrapper = new CmBandDataEntityWrapper(typedEntity, new PhysicalValue(extraction.BandStart, unit, true), new PhysicalValue(extraction.BandStop, unit, true));
                return true;
            }

            // The out parameter must be assigned on every path, so a failed lookup yields the
            // default wrapper together with false.
            wrapper = default;
            return false;
        }

        /// <inheritdoc />
        public bool IsBandPeak(IFrequencyLineDataEntity entity)
        {
            // Both out values are discarded; only the band-peak test result matters here.
            return TryGetTypedEntityAndExtractionForBandPeak(entity, out _, out _);
        }

        /// <inheritdoc />
        IEnumerable<ISpectrumDataEntity> ICmAdapter.GetAvailableInputSpectrumDataEntities(ICymeDorConfiguration configuration)
        {
            // Spectra from dynamic blocks are added first, then those from one-second aggregation
            // blocks; blocks without a principal spectrum, or with no PrincipalProcessing at all,
            // are skipped.
            var list = new List<ISpectrumDataEntity>();
            foreach (var item in configuration.GetProcessingBlocks<XmcDynamicProcessingBlock>())
            {
                if (item.PrincipalProcessing?.Spectrum != null)
                {
                    list.Add(item.PrincipalProcessing.Spectrum);
                }
            }
            foreach (var item in configuration.GetProcessingBlocks<XmcOneSecondSpectralDataAggregationProcessingBlock>())
            {
                if (item != null && item.PrincipalSpectrum != null)
                {
                    list.Add(item.PrincipalSpectrum);
                }
            }
            return list;
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException"></exception> 
        IEnumerable<FrequencyDomainExtractionInfo> ICmAdapter.GetFrequencyDomainExtractionInfo(ISpectrumDataEntity spectrum)
        {
            var list = new List<FrequencyDomainExtractionInfo>();
            // The spectrum's processing block is cast to XmcProcessingBlock, so a spectrum from
            // another kind of block throws InvalidCastException here.
            if (((XmcProcessingBlock)spectrum.ProcessingBlock).Extractions.OfType<XmcFrequencyDomainExtraction>().Any())
            {
                foreach(var extraction in ((XmcProcessingBlock)spectrum.ProcessingBlock).Extractions.OfType<XmcFrequencyDomainExtraction>())
                {
                    var extractionInfo = new FrequencyDomainExtractionInfo();

                    // GetBandUnit may throw NotSupportedException, which stops the whole list
                    // rather than skipping this extraction.
                    var unit = GetBandUnit(extraction.BandUnit);
                    extractionInfo.Id = extraction.Id;
                    extractionInfo.Revision = extraction.Revision;
                    extractionInfo.Name = extraction.Name;
                    extractionInfo.StartFrequency = new PhysicalValue(extraction.BandStart, unit, true);
                    extractionInfo.StopFrequency = new PhysicalValue(extraction.BandStop, unit, true);

                    var outputEntities = new List<FrequencyDomainExtractionInfo.EntityInfo>();
                    foreach(var entity in extraction.Entities)
                    {
                        // Every entity starts as Undefined; only a scalar
                        // XmcMachineScalarDataEntity is mapped, with Integer becoming Integer,
                        // Real becoming Number and any other output type staying Undefined.
                        var outputEntity = new FrequencyDomainExtractionInfo.EntityInfo() { Entity = entity, OutputDataType = FrequencyDomainExtractionInfo.EntityInfo.EntityOutputDataType.Undefined };
                        if (entity.DataType is DataType.Scalar && entity is XmcMachineScalarDataEntity castedEntity)
                        {
                            switch (castedEntity.OutputDataType)
                            {
                                case XmcStaticDataEntityOutputDataType.Integer:
                                    outputEntity.OutputDataType = FrequencyDomainExtractionInfo.EntityInfo.EntityOutputDataType.Integer;
                                    break;
                                case XmcStaticDataEntityOutputDataType.Real:
                                    outputEntity.OutputDataType = FrequencyDomainExtractionInfo.EntityInfo.EntityOutputDataType.Number;
                                    break;
                                default:
                                    outputEntity.OutputDataType = FrequencyDomainExtractionInfo.EntityInfo.EntityOutputDataType.Undefined;
                                    break;
                            }
                        }

                        outputEntities.Add(outputEntity);
                    }
                    extractionInfo.Entities = outputEntities;

                    // The rectifier is copied unchanged, so callers can tell band-peak extractions
                    // from other frequency-domain ones.
                    extractionInfo.Rectifier = extraction.Rectifier;

                    list.Add(extractionInfo);
                }
            }
            return list;
        }

        /// <inheritdoc />
        IStaticDataEntity ICmAdapter.GetMatchingBandPeak(CmBand band, ISpectrumDataEntity spectrum)
        {
            // The first band-peak extraction whose converted start and stop satisfy
            // band.RangeEquals wins, for example an extraction with BandStart 10, BandStop 20 and
            // BandUnit Hz against a band covering 10 to 20 Hz; null is returned when none matches.
            foreach (var extraction in ((XmcProcessingBlock)spectrum.ProcessingBlock).Extractions.OfType<XmcFrequencyDomainExtraction>())
            {
                if (extraction.Rectifier == LineBandPeak.BandPeak || extraction.Rectifier == LineBandPeak.BandInterpolatedPeak)
                {
                    var unit = GetBandUnit(extraction.BandUnit);
                    var bandStart = new PhysicalValue(extraction.BandStart, unit, true);
                    var bandEnd = new PhysicalValue(extraction.BandStop, unit, true);

                    if (band.RangeEquals(bandStart, bandEnd))
                    {
                        // Only the first entity of the matching extraction is returned, and
                        // First() throws InvalidOperationException if that extraction has no
                        // entities.
                        return extraction.Entities.First();
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Succeeds only for an XmcMachineFrequencyLineDataEntity whose Extraction is set and whose
        /// rectifier is BandPeak or BandInterpolatedPeak, returning the typed entity and that
        /// extraction.
        /// </summary>
        private static bool TryGetTypedEntityAndExtractionForBandPeak(
            IFrequencyLineDataEntity rowEntity,
            out XmcMachineFrequencyLineDataEntity typedEntity,
            out XmcFrequencyDomainExtraction extraction)
        {
            if (rowEntity is XmcMachineFrequencyLineDataEntity)
            {
                typedEntity = rowEntity as XmcMachineFrequencyLineDataEntity;
                if (typedEntity.Extraction is not null)
                {
                    extraction = typedEntity.Extraction;
                    if (extraction.Rectifier == LineBandPeak.BandPeak || extraction.Rectifier == LineBandPeak.BandInterpolatedPeak)
                    {
                        return true;
                    }
                }
            }
            // typedEntity may already have been assigned above, so it is reset here to make sure a
            // false result never carries a partly filled pair.
            typedEntity = default;
            extraction = default;
            return false;
        }
        private static Unit GetBandUnit(XmcFrequencyBandUnit bandUnit)
        {
            // Hz maps to Hertz and Order maps to Orders; any other band unit throws
            // NotSupportedException, which callers propagate.
            switch (bandUnit)
            {
                case XmcFrequencyBandUnit.Hz:
                    return SystemUnitsProvider.Units.Hertz;
                case XmcFrequencyBandUnit.Order:
                    return SystemUnitsProvider.Units.Orders;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
