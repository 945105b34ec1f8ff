using ch.AlraBex.Lantaria.Common.Sensors;
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class Transducer.
/// </summary>
/// <seealso cref="ch.AlraBex.Lantaria.Common.Configuration.Sensors.SensorComponent{TransducerOption}" />
public class Transducer : SensorComponent<TransducerOption>
{
    /// <summary>
    /// Gets the type of the sensor.
    /// </summary>
    /// <value>The type of the sensor.</value>
    public SensorFamily SensorFamily { get; }

    /// <summary>
    /// Gets the type of the sensor output.
    /// </summary>
    /// <value>The type of the sensor output.</value>
    public SensorOutputType SensorOutputType { get; }

    /// <summary>
    /// Gets the frequency range.
    /// </summary>
    /// <value>The frequency range.</value>
    public PhysicalValueRange Frequency { get; }

    /// <summary>
    /// Gets the temperature range.
    /// </summary>
    /// <value>The temperature range.</value>
    public PhysicalValueRange Temperature { get; }

    /// <summary>
    /// Gets the atex certifications.
    /// </summary>
    /// <value>The atex certifications.</value>
    public IEnumerable<AtexCertification> AtexCertifications { get; }

    public Boolean AvailableAsDual { get; }

    /// <summary>
    /// Debug info
    /// </summary>
    public override string DebugInfo
    {
        get
        {
            // This appends the family line after the base text, so SensorFamily must not be null.
            return base.DebugInfo + $"SensorFamily: " + this.SensorFamily.Name + Environment.NewLine;
        }
    }

    #region constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Transducer"/> class.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <param name="sketchImageUri">The sketch image uri.</param>
    /// <param name="productImageUri">The product image uri.</param>
    /// <param name="dataSheetsPaths">The data sheets path.</param>
    /// <param name="name">The name.</param>
    /// <param name="sensorFamily">The type of the sensor.</param>
    /// <param name="sensorOutputType">Type of the sensor output.</param>
    /// <param name="frequency">The frequency.</param>
    /// <param name="temperature">The temperature.</param>
    /// <param name="allAvailableOptions">All available options.</param>
    /// <param name="atexCertifications">The atex certifications.</param>
    public Transducer(Guid id,
                                 Uri sketchImageUri,
                                 Uri productImageUri,
                                 Dictionary<string, string> dataSheetsPaths,
                                 String name,
                                 SensorFamily sensorFamily,
                                 SensorOutputType sensorOutputType,
                                 PhysicalValueRange frequency,
                                 PhysicalValueRange temperature,
                                 IEnumerable<TransducerOption> allAvailableOptions,
                                 IEnumerable<AtexCertification> atexCertifications,
                                 Boolean canChangeTransducerOptions = false)
     : base(id, sketchImageUri, productImageUri, dataSheetsPaths, name, allAvailableOptions, canChangeTransducerOptions)
    {
        // Unlike conditioners and isolators, transducers default to options that the user cannot
        // change, unless canChangeTransducerOptions is set.
        this.SensorFamily = sensorFamily;
        this.SensorOutputType = sensorOutputType;
        this.Frequency = frequency;
        this.Temperature = temperature;
        this.AtexCertifications = atexCertifications;
    }

    public Transducer(Guid id,
                                 Uri sketchImageUri,
                                 Uri productImageUri,
                                 Dictionary<string, string> dataSheetsPaths,
                                 String name,
                                 SensorFamily sensorFamily,
                                 SensorOutputType sensorOutputType,
                                 PhysicalValueRange frequency,
                                 PhysicalValueRange temperature,
                                 IEnumerable<TransducerOption> allAvailableOptions,
                                 IEnumerable<AtexCertification> atexCertifications,
                                 Boolean availableAsDual,
                                 Boolean canChangeTransducerOptions = false)
     : this(id, sketchImageUri, productImageUri, dataSheetsPaths, name, sensorFamily, sensorOutputType, frequency, temperature, allAvailableOptions, atexCertifications, canChangeTransducerOptions)
    {
        this.AvailableAsDual = availableAsDual;
    }
    #endregion

    public new IEnumerable<TransducerOption> GetAvailableOptions(ComposedSensorChain sensorChain, Boolean getOnlyInternalOptions)
    {
        return base.GetAvailableOptions(sensorChain, getOnlyInternalOptions);
    }
}
