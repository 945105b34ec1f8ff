/*
 * Turns a demodulated waveform into a scalar value chosen by the rectifier of an extraction
 * entity's time-domain parameters. The public Try method picks one of four creators by rectifier
 * group; each computes a raw statistic from the amplitude values, converts it from a reference
 * rectifier of that group to the configured rectifier, and wraps it with the waveform's timestamp,
 * flags and optional speed. Entities without time-domain parameters, or whose rectifier group
 * matches none of the four, produce no item.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;
using ch.AlraBex.Lantaria.SignalProcessing;

namespace ch.AlraBex.Lantaria.Demodulation.PostProcessing;

public class TimeDomainExtractionSubProcessor
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(TimeDomainExtractionSubProcessor));

    /// <summary>
    /// Returns true with a scalar item when a group matches; otherwise returns false with a null
    /// item. The checks run in order and the first matching group wins.
    /// </summary>
    public bool TryCreateDemodulationTimeDomainExtraction(
        DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
        DemodulationWaveformDataItem demodulationWaveformDataItem,
        out DemodulationScalarDataItem demodulationScalarDataItem)
    {
        // The type pattern also fails on null DomainParameters, so a missing parameter set yields
        // false instead of an exception.
        if (demodulationScalarDataEntity.DomainParameters is not TimeDomainParameters timeDomainParameters)
        {
            demodulationScalarDataItem = null;
            return false;
        }

        // Matching is by rectifier group, not by exact rectifier, so any rectifier in the RMS
        // group lands here and is converted inside the creator.
        if (SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group.Equals(timeDomainParameters.Rectifier.Definition.Group))
        {
            demodulationScalarDataItem = CreateTrueRmsExtraction(demodulationScalarDataEntity, demodulationWaveformDataItem);
            return true;
        }
        if (SystemRectifierProvider.TimeDomain.TruePeak.Peak.Definition.Group.Equals(timeDomainParameters.Rectifier.Definition.Group))
        {
            demodulationScalarDataItem = CreateTruePeakExtraction(demodulationScalarDataEntity, demodulationWaveformDataItem);
            return true;
        }
        if (SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.Definition.Group.Equals(timeDomainParameters.Rectifier.Definition.Group))
        {
            demodulationScalarDataItem = CreateTruePeakPeakExtraction(demodulationScalarDataEntity, demodulationWaveformDataItem);
            return true;
        }
        if (SystemRectifierProvider.TimeDomain.TrueAverage.Average.Definition.Group.Equals(timeDomainParameters.Rectifier.Definition.Group))
        {
            demodulationScalarDataItem = CreateTrueAverageExtraction(demodulationScalarDataEntity, demodulationWaveformDataItem);
            return true;
        }
        // An unmatched group is reported as false rather than thrown, leaving the decision to the
        // caller.
        demodulationScalarDataItem = null;
        return false;
    }

    /// <summary>
    /// Computes the RMS of the amplitude values, then passes it through ConvertTo from the
    /// reference RMS rectifier to the entity's configured rectifier.
    /// </summary>
    private static DemodulationScalarDataItem CreateTrueRmsExtraction(
        DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
        DemodulationWaveformDataItem waveformDataItem)
    {
        _logger.Debug($"Create {nameof(DemodulationScalarDataItem)} for extraction of true RMS");
        // Repeats the caller's cast so the method does not rely on it; when reached from the Try
        // method the cast has already succeeded.
        var timeDomainParameters = demodulationScalarDataEntity.DomainParameters as TimeDomainParameters ??
                                   throw new ArgumentException($"{nameof(DemodulationExtractionScalarDataEntity.DomainParameters)} is null");
        var extraction = SignalProcessing.SignalProcessing.GetRmsOfWaveform(waveformDataItem.AmplitudeValues);
        extraction = SystemRectifierProvider.TimeDomain.TrueRms.Rms.ConvertTo(timeDomainParameters.Rectifier, extraction);

        // Timestamp and data flags come from the source waveform; speed is passed as null when the
        // waveform reports none, rather than whatever Speed holds.
        return new DemodulationScalarDataItem(
            demodulationScalarDataEntity,
            waveformDataItem.TimeStamp,
            extraction,
            waveformDataItem.DataFlags,
            waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null);
    }

    /// <summary>
    /// Same flow as the RMS case, starting from the waveform peak and converting from the reference
    /// peak rectifier.
    /// </summary>
    private static DemodulationScalarDataItem CreateTruePeakExtraction(
        DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
        DemodulationWaveformDataItem waveformDataItem)
    {
        _logger.Debug($"Create {nameof(DemodulationScalarDataItem)} for extraction of true peak");
        var timeDomainParameters = demodulationScalarDataEntity.DomainParameters as TimeDomainParameters ??
                                   throw new ArgumentException($"{nameof(DemodulationExtractionScalarDataEntity.DomainParameters)} is null");
        var extraction = SignalProcessing.SignalProcessing.GetPeakOfWaveform(waveformDataItem.AmplitudeValues);
        extraction = SystemRectifierProvider.TimeDomain.TruePeak.Peak.ConvertTo(timeDomainParameters.Rectifier, extraction);

        return new DemodulationScalarDataItem(
            demodulationScalarDataEntity,
            waveformDataItem.TimeStamp,
            extraction,
            waveformDataItem.DataFlags,
            waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null);
    }

    /// <summary>
    /// Same flow using the peak-to-peak value and the reference peak-peak rectifier.
    /// </summary>
    private static DemodulationScalarDataItem CreateTruePeakPeakExtraction(
        DemodulationExtractionScalarDataEntity demodulationScalarDataEntity,
        DemodulationWaveformDataItem waveformDataItem)
    {
        _logger.Debug($"Create {nameof(DemodulationScalarDataItem)} for extraction of true peak-peak");
        var timeDomainParameters = demodulationScalarDataEntity.DomainParameters as TimeDomainParameters ??
                                   throw new ArgumentException($"{nameof(DemodulationExtractionScalarDataEntity.DomainParameters)} is null");
        var extraction = SignalProcessing.SignalProcessing.GetPeakToPeakOfWaveform(waveformDataItem.AmplitudeValues);
        extraction = SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.ConvertTo(timeDomainParameters.Rectifier, extraction);

        return new DemodulationScalarDataItem(
            demodulationScalarDataEntity,
            waveformDataItem.TimeStamp,
            extraction,
            waveformDataItem.DataFlags,
            waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null);
    }

    /// <summary>
    /// Same flow using the true average of the amplitude values and the reference average
    /// rectifier.
    /// </summary>
    private static DemodulationScalarDataItem CreateTrueAverageExtraction(DemodulationExtractionScalarDataEntity demodulationScalarDataEntity, DemodulationWaveformDataItem waveformDataItem)
    {
        _logger.Debug($"Create {nameof(DemodulationScalarDataItem)} for extraction of true average");
        var timeDomainParameters = demodulationScalarDataEntity.DomainParameters as TimeDomainParameters ??
                                   throw new ArgumentException($"{nameof(DemodulationExtractionScalarDataEntity.DomainParameters)} is null");
        var extraction = SignalProcessing.SignalProcessing.GetTrueAverageOfWaveform(waveformDataItem.AmplitudeValues);
        extraction = SystemRectifierProvider.TimeDomain.TrueAverage.Average.ConvertTo(timeDomainParameters.Rectifier, extraction);

        return new DemodulationScalarDataItem(
            demodulationScalarDataEntity,
            waveformDataItem.TimeStamp,
            extraction,
            waveformDataItem.DataFlags,
            waveformDataItem.IsSpeedAvailable ? waveformDataItem.Speed : null);
    }
}
