/*
 * For a configured band, finds the spectrum's frequency-domain extraction whose range equals the
 * band and whose rectifier is a band-peak kind. It then picks the entity of that extraction that
 * carries the band peak. TryGetBandPeakEntityForBand and ValidateForBand chain these two steps,
 * and ValidateForBand also collects localized messages that name the processing block. The shorter
 * overloads pass an empty block name and throw away the messages and flags. Extractions and
 * entities are searched in ascending Id order, so the first match by Id wins.
 */
using ch.AlraBex.Lantaria.Cm.Adapter;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
  public static class FrequencyDomainExtractionValidator
  {
    #region Methods

    /// <summary>
    /// Because of the short-circuit &amp;&amp;, the entity search runs only when a matching
    /// extraction was found; otherwise this returns false with a null entity.
    /// </summary>
    public static bool TryGetBandPeakEntityForBand(CmBand band, bool isBandAggregated, ISpectrumDataEntity spectrum, out IStaticDataEntity bandPeakEntity)
    {
      bandPeakEntity = null;

      var extractionInfos = CmAdapter.GetFrequencyDomainExtractionInfo(spectrum);
      FrequencyDomainExtractionInfo extractionInfo;
      return TryGetExtractionInfoForBand(band, extractionInfos, out extractionInfo) &&
             TryGetBandPeakEntityForExtraction(extractionInfo, isBandAggregated, out bandPeakEntity);
    }

    public static bool TryGetExtractionInfoForBand(CmBand band, IEnumerable<FrequencyDomainExtractionInfo> extractionInfos, out FrequencyDomainExtractionInfo extractionInfo)
    {
      bool rangeValid;
      bool rectifierValid;

      return TryGetExtractionInfoForBand(band, extractionInfos, out extractionInfo, out rangeValid, out rectifierValid);
    }

    public static bool TryGetExtractionInfoForBand(CmBand band, IEnumerable<FrequencyDomainExtractionInfo> extractionInfos, out FrequencyDomainExtractionInfo extractionInfo,
      out bool rangeValid, out bool rectifierValid)
    {
      List<string> errorMessages;
      return TryGetExtractionInfoForBand(string.Empty, band, extractionInfos, out extractionInfo, out rangeValid, out rectifierValid, out errorMessages);
    }

    /// <summary>
    ///   Order: ID
    /// </summary>
    public static bool TryGetExtractionInfoForBand(string processingBlockName, CmBand band, IEnumerable<FrequencyDomainExtractionInfo> extractionInfos,
      out FrequencyDomainExtractionInfo extractionInfo,
      out bool rangeValid, out bool rectifierValid, out List<string> errorMessages)
    {
      extractionInfo = null;
      rangeValid = false;
      rectifierValid = false;
      errorMessages = new List<string>();

      foreach (var info in extractionInfos.OrderBy(x => x.Id))
      {
        // A range match alone sets rangeValid. A match with another rectifier adds a message and
        // the search goes on, so that message remains even if a later extraction succeeds.
        if (band.RangeEquals(info.StartFrequency, info.StopFrequency))
        {
          rangeValid = true;

          // Both the plain and the interpolated band-peak rectifier are accepted.
          if (info.Rectifier.Equals(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandPeak) ||
              info.Rectifier.Equals(SystemRectifierProvider.FrequencyDomain.LineBandPeak.BandInterpolatedPeak))
          {
            rectifierValid = true;
            extractionInfo = info;
            break;
          }
          errorMessages.Add(string.Format(Resource.Msg_ExtractionRectifierInvalid, info.Name, processingBlockName));
        }
      }

      // The range message is added only when no extraction matched the range; with a match but
      // wrong rectifiers, only the rectifier messages are present.
      if (!rangeValid)
      {
        errorMessages.Add(string.Format(Resource.Msg_ExtractionRangeInvalid, processingBlockName));
      }
      return rangeValid && rectifierValid;
    }

    /// <summary>
    ///   Validates an extraction intended for spectrum band evaluation.
    ///   The method validates the extraction range, rectifier, entities and channel and returns false with corresponding error
    ///   messages in the event of a violation.
    /// </summary>
    /// <returns><c>true</c> if the validation passes, <c>false</c> otherwise. An array of error messages is provided with errors.</returns>
    public static bool ValidateForBand(CmBand band, bool bandAggregated, ISpectrumDataEntity spectrum, out List<string> errorMessages)
    {
      var result = false;
      errorMessages = new List<string>();

      // Validate extraction
      var extractionInfos = CmAdapter.GetFrequencyDomainExtractionInfo(spectrum);
      // Empty input gets its own message instead of being reported as a range mismatch.
      if (!extractionInfos.Any())
      {
        errorMessages.Add(string.Format(Resource.Msg_ExtractionsZero, spectrum.ProcessingBlock.Name));
        return false;
      }

      FrequencyDomainExtractionInfo extractionInfo;
      bool rangeValid;
      bool rectifierValid;
      // The out argument replaces the list created above with the list built by the lookup; the
      // entity check then appends to that same list through ref.
      if (TryGetExtractionInfoForBand(spectrum.ProcessingBlock.Name, band, extractionInfos, out extractionInfo, out rangeValid, out rectifierValid, out errorMessages))
      {
        // Validate and set the specific BandPeak entity
        IStaticDataEntity bandPeakEntity;
        result = TryGetBandPeakEntityForExtraction(spectrum.ProcessingBlock.Name, extractionInfo, bandAggregated, out bandPeakEntity, ref errorMessages);
      }

      if (result)
      {
        // On success, any messages gathered along the way, such as those for rejected rectifiers,
        // are dropped, so callers get an empty list.
        errorMessages.Clear();
      }
      return result;
    }

    /// <summary>
    /// Public form without a block name; the messages it collects are discarded.
    /// </summary>
    public static bool TryGetBandPeakEntityForExtraction(FrequencyDomainExtractionInfo info, bool bandAggregated, out IStaticDataEntity bandPeakEntity)
    {
      List<string> errorMessages = new List<string>();
      return TryGetBandPeakEntityForExtraction(string.Empty, info, bandAggregated, out bandPeakEntity, ref errorMessages);
    }

    private static bool TryGetBandPeakEntityForExtraction(string processingBlockName, FrequencyDomainExtractionInfo info, bool bandAggregated, out IStaticDataEntity bandPeakEntity, ref List<string> errorMessages)
    {
      bool result = false;
      bandPeakEntity = null;

      // A null or empty entity list fails with its own message rather than the data-type message.
      if (info.Entities == null || !info.Entities.Any())
      {
        errorMessages.Add(string.Format(Resource.Msg_ExtractionNoEntities, info.Name, processingBlockName));
        return result;
      }

      // The first entity by Id that is a frequency line wins. Before one is reached, a scalar
      // entity with magnitude output also qualifies, but only when the band is aggregated.
      foreach (var entityInfo in info.Entities.OrderBy(x => x.Entity.Id))
      {
        if (entityInfo.Entity.DataType == DataType.FrequencyLine)
        {
          result = true;
          bandPeakEntity = entityInfo.Entity as IStaticDataEntity;
          break;
        }
        // When bandAggregated is false, scalar entities are skipped, so an extraction holding only
        // scalars fails.
        if (bandAggregated && entityInfo.Entity.DataType == DataType.Scalar && entityInfo.OutputDataType == FrequencyDomainExtractionInfo.EntityInfo.EntityOutputDataType.Magnitude)
        {
          result = true;
          bandPeakEntity = entityInfo.Entity as IStaticDataEntity;
          break;
        }
      }

      if (!result)
      {
        errorMessages.Add(string.Format(Resource.Msg_ExtractionEntityDataTypeInvalid, info.Name, processingBlockName));
      }
        
      return result;
    }
    #endregion
  }
}
