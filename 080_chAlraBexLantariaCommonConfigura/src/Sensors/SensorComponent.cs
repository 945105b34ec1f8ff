using ch.AlraBex.Lantaria.Common.Sensors;
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class SensorComponent.
/// </summary>
public abstract class SensorComponent<T> : IEquatable<SensorComponent<T>>
    where T : SensorComponentOption
{
    #region properties
    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public Guid Id { get; }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; }

    /// <summary>
    /// Gets all available options.
    /// </summary>
    /// <value>All available options.</value>
    public IEnumerable<T> AllAvailableOptions { get; }

    /// <summary>
    /// Gets a value indicating whether the user can change the option.
    /// </summary>
    public Boolean CanUserChangeOption { get; }

    /// <summary>
    /// Gets the product image URI.
    /// </summary>
    /// <value>The product image URI.</value>
    public Uri ProductImageUri { get; }

    /// <summary>
    /// Gets the sketch image URI.
    /// </summary>
    /// <value>The sketch image URI.</value>
    public Uri SketchImageUri { get; }

    /// <summary>
    /// Gets the data sheets path.
    /// </summary>
    /// <value>The data sheets path.</value>
    public Dictionary<string, string> DataSheetsPaths { get; }

    /// <summary>
    /// Debug info
    /// </summary>
    public virtual string DebugInfo
    {
        get
        {
            string info = $"Component: {Name}{Environment.NewLine}";
            // Each option adds its own DebugInfo text after the component line. A null options
            // collection throws here.
            this.AllAvailableOptions.ForEach((o) => info += o.DebugInfo);

            return info;
        }
    }

    #endregion
    #region constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SensorComponent{T}"/> class.
    /// </summary>
    /// <param name="id">The unique identifier for this sensor component.</param>
    /// <param name="sketchImageUri">The URI of a sensor sketch diagram.</param>
    /// <param name="productImageUri">The URI of a product image of the sensor.</param>
    /// <param name="dataSheetsPaths">Locator for associated Data Sheets.</param>
    /// <param name="name">A unique descriptive name for this sensor component.</param>
    /// <param name="allAvailableOptions">A collection of available sensor options.</param>
    protected SensorComponent(Guid id,
                                   Uri sketchImageUri,
                                   Uri productImageUri,
                                   Dictionary<string, string> dataSheetsPaths,
                                   String name,
                                   IEnumerable<T> allAvailableOptions,
                                   Boolean canUserChangeOption)
    {
        this.Id = id;
        this.Name = name;
        this.AllAvailableOptions = allAvailableOptions;
        this.CanUserChangeOption = canUserChangeOption;
        this.SketchImageUri = sketchImageUri;
        this.ProductImageUri = productImageUri;
        this.DataSheetsPaths = dataSheetsPaths;
    }
    #endregion

    #region public methods
    public IEnumerable<T> GetAvailableOptions(ComposedSensorChain sensorChain, Boolean onlyCheckPrecedingElementsInTheSensorChain)
    {
        // ToArray runs the filter once, so later changes to the chain do not alter the returned
        // set.
        return this.AllAvailableOptions.Where(o => o.IsApplicableToSensorComponentsOptions(sensorChain, onlyCheckPrecedingElementsInTheSensorChain)).ToArray();
    }

    public Boolean IsCompatibleToSensorComponents(ComposedSensorChain sensorChain)
    {
        // The component counts as compatible when at least one option fits; with no options it is
        // never compatible.
        return this.AllAvailableOptions.Any(o => o.IsApplicableToSensorComponents(sensorChain));
    }

    /// <summary>
    /// Determines whether the specified <see cref="SensorComponent{T}"/> is equal to this instance.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns><c>true</c> if the specified <see cref="SensorComponent{T}" /> is equal to this instance; otherwise, <c>false</c>.</returns>
    public Boolean Equals(SensorComponent<T> other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // Identity rests on Id alone; name, options and images are ignored, which keeps this
        // consistent with GetHashCode.
        return this.Id.Equals(other.Id);
    }

    /// <summary>
    /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
    /// </summary>
    /// <param name="obj">The object to compare with the current object.</param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override Boolean Equals(Object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Components with the same Id but different concrete types are not equal here, although
        // the typed Equals alone would return true for them.
        return obj.GetType() == this.GetType() && Equals((SensorComponent<T>)obj);
    }

    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
    /// </returns>
    public override Int32 GetHashCode()
    {
        return this.Id.GetHashCode();
    }

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(SensorComponent<T>));

    public Boolean TryGetDataSheetPath(string key, out string value)
    {
        // A component without data sheets reports not found instead of throwing.
        if (this.DataSheetsPaths != null)
        {
            _logger.Information($"Lookup for Datasheet path for {key} in dictionary: {this.DataSheetsPaths.ToDebugString()}");

            return this.DataSheetsPaths.TryGetValue(key, out value);
        }

        value = null;
        return false;
    }
    #endregion
}
