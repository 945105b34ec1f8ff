/*
 * Builds a full spectrum from two child spectra, one measured on the X channel and one on the Y
 * channel. The constructor checks that both children agree on sampling settings, line count and
 * speed; sampling settings and speed are then read through the X child. Amplitudes come from both
 * children's polar values and frequencies from the X child's frequencies. Each is mirrored around
 * a centre entry into positive and negative lines, and cached on first read. Lines pairs the two
 * cached arrays, while the phase-related members throw NotSupportedException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.Data.Generic;

/// <summary>
/// Represents a full spectrum data item with the generic package
/// </summary>
public class GenericFullSpectrumDataItem : GenericDynamicDataItem, ILantariaSpectrumDataItem
{
    #region private fields

    /// <summary>
    /// Set by the entity constructor or by a configuration setter; only SetConfiguration also
    /// forwards the X and Y parts to the children.
    /// </summary>
    private GenericFullSpectrumDataEntity _configuration;
    private readonly GenericSpectrumDataItem _xSpectrumDataItem;
    private readonly GenericSpectrumDataItem _ySpectrumDataItem;

    /// <summary>
    /// Both arrays stay null until the first read of AmplitudeValues or FrequencyValues, and remain
    /// null when the inputs are missing, so those properties then return null.
    /// </summary>
    private float[] _calculatedAmplitudeValues;
    private float[] _calculatedFrequencyValues;

    #endregion

    #region ILantariaDataItem Members

    /// <summary>
    /// Gets the data type.
    /// </summary>
    /// <value>The data type.</value>
    public override DataType DataType => DataType.Spectrum;

    /// <inheritdoc />
    public override bool HasMeasurement => 
        _xSpectrumDataItem is not null && 
        _ySpectrumDataItem is not null &&
        _xSpectrumDataItem.HasMeasurement &&
        _ySpectrumDataItem.HasMeasurement;

    /// <inheritdoc />
    public override long DataSize => HasMeasurement ? LinesCount * sizeof(float) : 0;
    #endregion ILantariaDataItem Members

    #region ILantariaDynamicDataItem Members

    /// <inheritdoc/>
    public ISamplingSettings SamplingSettings => _xSpectrumDataItem.SamplingSettings;

    /// <inheritdoc />
    public override bool IsSpeedAvailable => _xSpectrumDataItem.IsSpeedAvailable;

    /// <inheritdoc />
    public override float Speed => _xSpectrumDataItem.Speed;

    #endregion ILantariaDynamicDataItem Members

    #region ILantariaSpectrumDataItem members

    /// <inheritdoc />
    public ISpectrumDataEntity Configuration
    {
        get { return _configuration; }
        // Unlike SetConfiguration, this setter leaves the child items' configurations unchanged;
        // another entity type stores null.
        set { _configuration = value as GenericFullSpectrumDataEntity; }
    }

    public float[] AmplitudeValues
    {
        get
        {
            // Null means either not computed yet or not computable, so a failed attempt is retried
            // on each read.
            if (_calculatedAmplitudeValues is null)
            {
                ComputeAmplitudeValues();
            }
            return _calculatedAmplitudeValues;
        }
    }

    public float[] FrequencyValues
    {
        get
        {
            if (_calculatedFrequencyValues is null)
            {
                ComputeFrequencyValues();
            }

            return _calculatedFrequencyValues;
        }
    }

    /// <inheritdoc />
    public int LinesCount
    {
        get
        {
            if (!HasMeasurement)
            {
                return 0;
            }
            // Mirrors the X child's lines around one shared centre line; for example, 401 lines
            // become 801.
            return _xSpectrumDataItem.LinesCount * 2 - 1;
        }
    }

    /// <inheritdoc />
    public int ConfiguredLinesCount
    {
        get
        {
            if (!HasMeasurement)
            {
                return 0;
            }
            // One less than LinesCount; for example, 801 lines give 800.
            return LinesCount - 1;
        }
    }

    /// <inheritdoc />
    public LantariaFrequencyLineValue[] Lines
    {
        get
        {
            var amplitudeValues = AmplitudeValues;
            var frequencyValues = FrequencyValues;
            if (amplitudeValues is null || frequencyValues is null)
            {
                return null;
            }
            // Uses the shorter of the two arrays, so a length difference between the caches cannot
            // index past either one.
            var lines = new LantariaFrequencyLineValue[Math.Min(amplitudeValues.Length, frequencyValues.Length)];
            for (var i = 0; i < lines.Length; i++)
            {
                lines[i] = new LantariaFrequencyLineValue(amplitudeValues[i], frequencyValues[i]);
            }
            return lines;
        }
    }

    /// <inheritdoc />
    public LantariaPhasorValue[] PhaseLines => throw new NotSupportedException();

    /// <inheritdoc />
    public float[] PhaseValues => throw new NotSupportedException();

    /// <inheritdoc />
    public LantariaPolarValue[] PolarValues => throw new NotSupportedException();

    /// <inheritdoc />
    public bool HasPhase => false;

    /// <inheritdoc />
    public bool IsFullSpectrum => true;


    #endregion ILantariaSpectrumDataItem members

    #region Additional properties

    public GenericSpectrumDataItem XSpectrumDataItem => _xSpectrumDataItem;

    public GenericSpectrumDataItem YSpectrumDataItem => _ySpectrumDataItem;

    #endregion

    #region ctor

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericFullSpectrumDataItem"/> class.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="timeStamp">The time stamp.</param>
    /// <param name="xSpectrumDataItem">The x spectrum data item.</param>
    /// <param name="ySpectrumDataItem">The y spectrum data item.</param>
    /// <exception cref="System.ArgumentNullException"></exception>
    /// <exception cref="System.ArgumentException"></exception>
    public GenericFullSpectrumDataItem(ILantariaDataEntityIdentifier identifier, DateTime timeStamp, GenericSpectrumDataItem xSpectrumDataItem, GenericSpectrumDataItem ySpectrumDataItem) : base(identifier, timeStamp, GenericDataFlags.None, null, null, null)
    {
        _xSpectrumDataItem = xSpectrumDataItem ?? throw new ArgumentNullException(nameof(xSpectrumDataItem));
        _ySpectrumDataItem = ySpectrumDataItem ?? throw new ArgumentNullException(nameof(ySpectrumDataItem));
        // Consistency is checked only when both children carry a measurement; a child without one
        // is accepted as it is.
        if (_xSpectrumDataItem.HasMeasurement && _ySpectrumDataItem.HasMeasurement)
        {
            if (!_xSpectrumDataItem.SamplingSettings.Equals(_ySpectrumDataItem.SamplingSettings))
            {
                throw new ArgumentException(ch.AlraBex.Lantaria.Generic.Properties.Resources.Argument_Spectrum_DifferentSamplingSettings);
            }
            if (_xSpectrumDataItem.LinesCount != _ySpectrumDataItem.LinesCount)
            {
                throw new ArgumentException(ch.AlraBex.Lantaria.Generic.Properties.Resources.Argument_Vector_DifferentDataSize);
            }
            // Speeds must agree in availability and be almost equal in value. Otherwise the
            // message reports the identifier, time stamp, speed and availability of both children.
            if ((_xSpectrumDataItem.IsSpeedAvailable != _ySpectrumDataItem.IsSpeedAvailable) || !_xSpectrumDataItem.Speed.AlmostEquals(_ySpectrumDataItem.Speed))
            {
                throw new ArgumentException(string.Format(ch.AlraBex.Lantaria.Generic.Properties.Resources.Argument_Vector_DifferentSpeed, _xSpectrumDataItem.EntityIdentifier.Id, _xSpectrumDataItem.TimeStamp, _xSpectrumDataItem.Speed, _ySpectrumDataItem.EntityIdentifier.Id, _ySpectrumDataItem.TimeStamp, _ySpectrumDataItem.Speed, _xSpectrumDataItem.IsSpeedAvailable, _ySpectrumDataItem.IsSpeedAvailable));
            }
        }
    }
    public GenericFullSpectrumDataItem(GenericFullSpectrumDataEntity entity, DateTime timeStamp, GenericSpectrumDataItem xSpectrumDataItem, GenericSpectrumDataItem ySpectrumDataItem) : this(entity.Identifier, timeStamp, xSpectrumDataItem, ySpectrumDataItem)
    {
        // Validation runs in the identifier constructor; the entity is kept here without
        // forwarding its X and Y parts to the children.
        _configuration = entity;
    }
    #endregion ctor

    #region methods

    public bool CanGetAmplitudeValues()
    {
        // A filled cache skips the remaining checks.
        if (_calculatedAmplitudeValues is not null)
        {
            return true;
        }
        // Data are available only if all valid
        if (_xSpectrumDataItem is not null &&
            _ySpectrumDataItem is not null &&
            _xSpectrumDataItem.HasMeasurement &&
            _ySpectrumDataItem.HasMeasurement)
        {
            var xPolarValues = _xSpectrumDataItem.PolarValues;
            var yPolarValues = _ySpectrumDataItem.PolarValues;

            // Both polar arrays must exist, be non-empty and match in length before
            // ComputeAmplitudeValues may index them together.
            if (xPolarValues is not null &&
                yPolarValues is not null &&
                xPolarValues.Length == yPolarValues.Length &&
                xPolarValues.Length > 0)
            {
                return true;
            }
        }
        return false;
    }

    public bool CanGetFrequencyValues(SamplingMode samplingMode)
    {
        if (HasMeasurement)
        {
            // A mode other than the configured one needs a speed that is both available and
            // nonzero.
            if (SamplingSettings.Mode != samplingMode) 
            {
                if (!IsSpeedAvailable)
                {
                    return false;
                }
                if (Speed.Equals(0f))
                {
                    return false;
                }
            }

            return true;
        }
        return false;
    }

    public float[] GetFrequencyValues(SamplingMode samplingMode)
    {
        return ComputeFrequencyValues(samplingMode);
    }

    protected override T? GetConfiguration<T>()
        where T : class
    {
        return _configuration as T;
    }

    protected override void SetConfiguration<T>(T configuration) 
        where T : class
    {
        _configuration = configuration as GenericFullSpectrumDataEntity;
        if (_configuration is not null)
        {
            // Keeps each child in step with its own part of the full-spectrum entity.
            _xSpectrumDataItem.Configuration = _configuration.XSpectrum;
            _ySpectrumDataItem.Configuration = _configuration.YSpectrum;
        }
    }

    private void ComputeAmplitudeValues()
    {
        if (!CanGetAmplitudeValues())
        {
            return;
        }

        var xPolarValues = _xSpectrumDataItem.PolarValues;
        var yPolarValues = _ySpectrumDataItem.PolarValues;
        var linesCount = xPolarValues.Length;

        // Index linesCount - 1 is the centre; input line i goes to centre + i and to centre - i.
        // Because the loop starts at 1, the centre keeps 0. For example, linesCount 3 gives length
        // 5: i = 1 fills indices 3 and 1, i = 2 fills 4 and 0, and index 2 stays 0.
        _calculatedAmplitudeValues = new float[linesCount * 2 - 1];
        for (var i = 1; i < linesCount; i++)
        {
            var xAmplitudeValue = xPolarValues[i].Amplitude;
            var yAmplitudeValue = yPolarValues[i].Amplitude;
            var xPhaseValue = xPolarValues[i].Phase;
            var yPhaseValue = yPolarValues[i].Phase;

            // The positive side takes sqrt(x² + y² + 2xy·sin(φx − φy)) / 2, and the negative side
            // the same with the sine term subtracted. For example, x = y = 1 with a phase
            // difference whose sine is 1 gives sqrt(4)/2 = 1 on the positive side and 0 on the
            // negative side.
            var fraction1 = Math.Pow(xAmplitudeValue, 2) + Math.Pow(yAmplitudeValue, 2);
            var fraction2 = 2f * xAmplitudeValue * yAmplitudeValue * Math.Sin(xPhaseValue - yPhaseValue);
            _calculatedAmplitudeValues[(linesCount - 1) + i] = (float)(Math.Sqrt(fraction1 + fraction2) / 2.0);
            _calculatedAmplitudeValues[(linesCount - 1) - i] = (float)(Math.Sqrt(fraction1 - fraction2) / 2.0);
        }
    }
    /// <summary>
    /// Uses the same mirroring as the amplitudes, with negated frequencies below the centre. For
    /// example, X frequencies [0, 10, 20] become [-20, -10, 0, 10, 20], with the centre left at its
    /// default 0.
    /// </summary>
    private void ComputeFrequencyValues()
    {
        if (_xSpectrumDataItem is not null &&
        _ySpectrumDataItem is not null &&
        _xSpectrumDataItem.HasMeasurement &&
        _ySpectrumDataItem.HasMeasurement)
        {
            var frequencyValues = _xSpectrumDataItem.FrequencyValues;
            if (frequencyValues is not null)
            {
                int linesCount = frequencyValues.Length;
                if (linesCount > 0)
                {
                    _calculatedFrequencyValues = new float[linesCount * 2 - 1];
                    for (var i = 1; i < linesCount; i++)
                    {
                        _calculatedFrequencyValues[(linesCount - 1) + i] = frequencyValues[i];
                        _calculatedFrequencyValues[(linesCount - 1) - i] = frequencyValues[i] * -1;
                    }
                }
            }
        }
    }
    private float[] ComputeFrequencyValues(SamplingMode samplingMode)
    {
        // Requests for the configured mode reuse the cached FrequencyValues. Other modes build a
        // fresh array from the X child on each call and leave the cache untouched.
        if (SamplingSettings.Mode == samplingMode)
        {
            // Serve from cache
            return FrequencyValues;
        }

        if (_xSpectrumDataItem is not null &&
        _ySpectrumDataItem is not null &&
        _xSpectrumDataItem.HasMeasurement &&
        _ySpectrumDataItem.HasMeasurement)
        {
            var frequencyValues = _xSpectrumDataItem.GetFrequencyValues(samplingMode);
            if (frequencyValues is not null)
            {
                int linesCount = frequencyValues.Length;
                if (linesCount > 0)
                {
                    var tempFrequencyValues = new float[linesCount * 2 - 1];
                    for (var i = 1; i < linesCount; i++)
                    {
                        tempFrequencyValues[(linesCount - 1) + i] = frequencyValues[i];
                        tempFrequencyValues[(linesCount - 1) - i] = frequencyValues[i] * -1;
                    }
                    return tempFrequencyValues;
                }
            }
        }

        // Null when either child lacks a measurement or when the X child returns no frequencies.
        return null;
    }
    #endregion
}
